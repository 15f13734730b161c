/*
 * Glides the menu camera from a start position to one viewpoint per chapter. It shows the right
 * arrow at chapter 1 and the left arrow at chapter 2. On Start, a nonzero ultimoCapituloGanado
 * sends the camera toward that chapter's view. CambiarPosicion and TocarFlecha change the target,
 * and Update moves toward it.
 */
using UnityEngine;

public class MovimientoCamara : MonoBehaviour
{
    //------

    public GameObject flechaDerecha;
    public GameObject flechaIzquierda;

    public Vector3 posicionInicial, posicion_Capitulo_1, posicion_Capitulo_2;

    Vector3 aDirigirse;

    float velocidadDeTransicion;
    bool iniciar;

    int capituloActualVisualizado;

    //-------
    void Start()
    {
        aDirigirse = posicionInicial;
        velocidadDeTransicion = 0.25f;

        // Values other than 1 and 2 keep the start target and leave the arrows as they are in the
        // scene.
        if(EstadoEntreEscenas.estadoEntreEscenas.ultimoCapituloGanado != 0)
        {
            switch(EstadoEntreEscenas.estadoEntreEscenas.ultimoCapituloGanado)
            {
                case 1:
                {
                    aDirigirse = posicion_Capitulo_1;
                    velocidadDeTransicion = 2.0f;
                    
                    EstadoDeFlechas(true, false);
                }
                break;

                case 2:
                {
                    aDirigirse = posicion_Capitulo_2;
                    velocidadDeTransicion = 1.5f;
                    
                    EstadoDeFlechas(false, true);
                }
                break;
            }
        }

        else
        {
            EstadoDeFlechas(false, false);
        }
    }

    //---

    void Update ()
    {
        // Vector3.Slerp treats both positions as vectors from the world origin, blending direction
        // and length. With t = speed * deltaTime (1.5 at 60 fps gives 0.025), it covers a small
        // share of the remaining gap each frame and slows near the target.
        transform.position = Vector3.Slerp(transform.position, aDirigirse, velocidadDeTransicion * Time.deltaTime);
	}

    //----

    public void CambiarPosicion(int capitulo)
    {
        switch(capitulo)
        {
            case 1:
            {
                aDirigirse = posicion_Capitulo_1;
                velocidadDeTransicion = 1.5f;

                iniciar = true;

                capituloActualVisualizado = 1;

                EstadoDeFlechas(true, false);
            }
            break;

            case 2:
            {
                aDirigirse = posicion_Capitulo_2;
                velocidadDeTransicion = 1.5f;

                iniciar = true;

                capituloActualVisualizado = 2;

                EstadoDeFlechas(false, true);
            }
            break;
        }
    }

    //--

    public void EstadoDeFlechas(bool flechaDerechaActivada, bool flechaIzquierdaActivada)
    {
        flechaDerecha.SetActive(flechaDerechaActivada);
        flechaIzquierda.SetActive(flechaIzquierdaActivada);
    }

    //---

    public void TocarFlecha(bool derecha)
    {
        // The right arrow leads to chapter 2 and the left to chapter 1.
        if(derecha)
        {
            CambiarPosicion(2);
        }

        else
        {
            CambiarPosicion(1);
        }
    }
}
