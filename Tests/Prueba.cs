using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as the start does: a fresh engine, the scenes laid out, Menu loaded.</summary>
public abstract class Prueba
{
    protected Prueba()
    {
        Motor.Reiniciar();
        Programa.Iniciar();
    }

    /// <summary>Plays the commands as typed into the start; gives the last screen.</summary>
    protected static string Jugar(params string[] comandos)
    {
        string pantalla = null;
        foreach (string comando in comandos)
            pantalla = Programa.Ejecutar(comando);
        return pantalla;
    }

    protected static GameObject Objeto(string nombre) => GameObject.Find(nombre);

    /// <summary>From the menu into chapter 1 or 2, before its intro has run.</summary>
    protected static string EntrarAlCapitulo(int capitulo) => Jugar("clic Jugar", "clic Capitulo" + capitulo, "esperar 5");
}
