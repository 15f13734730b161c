/*
 * Turns a click on a 3D menu object into a menu action: Jugar glides the menu camera to the
 * chapter 1 view, and the chapter buttons ask the shared EstadoMenu instance to load their scene.
 */
using UnityEngine;

public class BotonesFisicos : MonoBehaviour
{
    MovimientoCamara movimientoCamara;

    public enum TipoDeBoton{ Jugar, Capitulo1, Capitulo2, Ninguno };
    public TipoDeBoton tipoDeBoton = TipoDeBoton.Ninguno;
    //---

    void Awake()
    {
        movimientoCamara = FindObjectOfType<MovimientoCamara>();
    }

    //---

    void OnMouseDown()
    {
        // Ninguno has no case, so a button left at the default does nothing when clicked.
        switch(tipoDeBoton)
        {
            case TipoDeBoton.Jugar:
            {
                movimientoCamara.CambiarPosicion(1);
            }
            break;

            case TipoDeBoton.Capitulo1:
            {
                EstadoMenu.estadoMenu.Cargar_Capitulo_1();
            }
            break;
            
            case TipoDeBoton.Capitulo2:
            {
                EstadoMenu.estadoMenu.Cargar_Capitulo_2();
            }
            break;
        }
    }
}
