using System;
using UnityEngine;

/// <summary>
/// The game's saved data, kept in PlayerPrefs; an int array is saved as its values joined by commas.
/// </summary>
public static class CentroDeDatos
{
    /// <summary>
    /// Null when nothing is saved under clave.
    /// </summary>
    public static int[] CargarArrayInt(string clave)
    {
        string guardado = PlayerPrefs.GetString(clave);
        if(guardado == string.Empty)
            return null;

        return Array.ConvertAll(guardado.Split(','), int.Parse);
    }

    public static void GuardarArrayInt(string clave, int[] datos)
    {
        PlayerPrefs.SetString(clave, string.Join(",", datos));
    }

    /// <summary>
    /// string.Empty when nothing is saved under clave.
    /// </summary>
    public static string CargarString(string clave)
    {
        return PlayerPrefs.GetString(clave);
    }

    public static void GuardarString(string clave, string valor)
    {
        PlayerPrefs.SetString(clave, valor);
    }
}
