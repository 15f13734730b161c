/*
 * Keeps the current language in a static string that is loaded from CentroDeDatos in Awake, and
 * keeps one instance alive across scene loads. The language buttons call Español or Ingles. Each
 * stores the choice, makes every TextoTraductor and MaterialTraducir in the scene reapply its
 * variant, then hides the CuadroBanderas panel.
 */
using UnityEngine;

public class ManagerIdioma : MonoBehaviour
{
    public static ManagerIdioma managerIdioma;

    public static string idioma;

    private void Awake()
    {
        // This runs before the duplicate check, so even a duplicate that is about to be destroyed
        // reloads the stored language.
        idioma = CentroDeDatos.CargarString("idioma");

        if(managerIdioma == null)
        {
            managerIdioma = this;
            DontDestroyOnLoad(gameObject);
        }
        else if(managerIdioma != this)
        {
            Destroy(gameObject);
        }
    }

    public void Español()
    {
        idioma = "español";
        CentroDeDatos.GuardarString("idioma",idioma);
        InicializarTextos();
        InicializarMateriales();
        FindObjectOfType<CuadroBanderas>().gameObject.SetActive(false);
    }

    public void Ingles()
    {
        idioma = "ingles";
        CentroDeDatos.GuardarString("idioma",idioma);
        InicializarTextos();
        InicializarMateriales();
        FindObjectOfType<CuadroBanderas>().gameObject.SetActive(false);
    }

    void InicializarTextos()
    {
        TextoTraductor[] textos = FindObjectsOfType<TextoTraductor>();
        foreach(TextoTraductor texto in textos){
            texto.InicializarTexto();
        }
    }

    void InicializarMateriales()
    {
        MaterialTraducir[] materiales = FindObjectsOfType<MaterialTraducir>();
        foreach (MaterialTraducir material in materiales)
        {
            material.InicializarMateriales();
        }
    }
}
