/*
 * Keeps a light at a fixed offset from the player and turns it toward the camera's rotation. While
 * ghost vision is off, it fades a noise overlay and sound channel 2 up inside an ObjetoVariante
 * zone and down elsewhere. EstadoVisionFantasma switches the light between green and its starting
 * color, and writes the vision and forced flags into EstadoJuego.
 */
using UnityEngine;
using UnityEngine.UI;

public class LuzPrincipal : MonoBehaviour
{
    Jugador jugador;

    [Header("Referencias")]
    public Transform camara;
    public Image camaraRuido;

    [Header("Configuración")]
    public float suavidad;

    Vector3 posicionFixed;

    Light luz;

    Color colorInicial;

    float intensidadInicial;

    float ruidoDinamico;
    float sonidoDinamico;

    //----
    void Awake()
    {
        jugador = FindObjectOfType<Jugador>();
        luz = GetComponentInChildren<Light>();
    }

    //---
	void Start ()
    {
        // The offset is taken once in Start, so the light keeps the distance it had from the
        // player when the scene began.
        posicionFixed = jugador.transform.position - transform.position;
        colorInicial = luz.color;
        intensidadInicial = luz.intensity;
	}

    //----

    void Update()
    {
        transform.position = jugador.transform.position - posicionFixed;

        Quaternion posicionDeRotacion = camara.transform.rotation;
        transform.rotation = Quaternion.Slerp(transform.rotation, posicionDeRotacion, suavidad * Time.deltaTime);


        // While ghost vision is on, the overlay and volume keep whatever values were last set.
        if(EstadoJuego.estadoJuego.estadoVisionFantasma)
            return;

        if(jugador.enZonaDeObjetoVariante)
        {
            // In a zone, the overlay eases toward alpha 0.18 and the volume toward 0.6; elsewhere
            // they ease toward 0.058 and 0, with the overlay fading out faster (rate 5 against 2).
            ruidoDinamico = Mathf.Lerp(camaraRuido.color.a, 0.18f, 2 * Time.deltaTime);
            camaraRuido.color = CambiarAlpha(camaraRuido.color, ruidoDinamico);
            
            sonidoDinamico = Mathf.Lerp(sonidoDinamico, 0.6f, 2 * Time.deltaTime);
            Sonidos.sonidos.AsignarVolumen(2, sonidoDinamico);
        }

        else
        {
            ruidoDinamico = Mathf.Lerp(camaraRuido.color.a, 0.058f, 5 * Time.deltaTime);
            camaraRuido.color = CambiarAlpha(camaraRuido.color, ruidoDinamico);

            sonidoDinamico = Mathf.Lerp(sonidoDinamico, 0, 2 * Time.deltaTime);
            Sonidos.sonidos.AsignarVolumen(2, sonidoDinamico);
        }
    }

    //----

    public void EstadoVisionFantasma(bool activar, bool forzar)
    {
        if(EstadoJuego.estadoJuego.jugadorMuerto)
            return;

        // The sound plays on any call made while vision is off, including one that leaves it off.
        if(!EstadoJuego.estadoJuego.estadoVisionFantasma)
        {
            Sonidos.sonidos.Reproducir(3);
        }

        if(activar) //Verde
        {
            luz.color = Color.green;
            luz.intensity = intensidadInicial;
            
            camaraRuido.color = CambiarAlpha(camaraRuido.color, 0.14f);
        }

        else
        {
            luz.color = colorInicial;
            luz.intensity = intensidadInicial;

            camaraRuido.color = CambiarAlpha(camaraRuido.color, 0.058f);
        }

        EstadoJuego.estadoJuego.estadoVisionFantasma = activar;
        EstadoJuego.estadoJuego.visionForzada = forzar;
    }

    //--

    public Color CambiarAlpha(Color color, float valor)
    {
        Color retornar = color;
        retornar.a = valor;

        return retornar;
    }
}
