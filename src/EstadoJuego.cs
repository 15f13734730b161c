/*
 * Holds the game state for one scene and checks the chapter goal. Awake publishes this instance as
 * the static estadoJuego and caches the light and the loading icon. Start begins the chapter's
 * opening messages, records the build index, and numbers each IdDeObjeto in the order they are
 * found. Each frame it updates the recorded-object counter, and in chapter 2 it ends the chapter
 * once six objects are recorded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EstadoJuego : MonoBehaviour
{
    public static EstadoJuego estadoJuego = null;
    public enum Capitulo { Capitulo1, Capitulo2 }
    public Capitulo capitulo;
    const int cantidadDeCapitulos = 2;

    [HideInInspector] public bool estadoVisionFantasma;
    [HideInInspector] public bool sustoEnProceso;
    [HideInInspector] public bool primerSustoGrabado;
    [HideInInspector] public int objetosGrabados;
    [HideInInspector] public bool jugadorMuerto;
    [HideInInspector] public bool visionForzada;
    [HideInInspector] public int capituloActual;
    public bool ganar;
    LuzPrincipal luzPrincipal;
    GameObject iconoDeCarga;
    public Text cantidadDeObjetosGrabados;

    void Awake()
    {
        // Unlike the singletons that persist across scenes, this assignment always overwrites, so
        // each loaded scene's instance replaces the previous one.
        estadoJuego = this;
        luzPrincipal = FindObjectOfType<LuzPrincipal>();
        iconoDeCarga = GameObject.FindWithTag("IconoDeCarga");
    }

    private void Start()
    {
        if (capitulo == Capitulo.Capitulo1)
        {
            Mensajes.mensajes.IniciarMensajes(1,true);
        }
        if(capitulo == Capitulo.Capitulo2)
        {
            Mensajes.mensajes.IniciarMensajes(7,true);
        }
        capituloActual = SceneManager.GetActiveScene().buildIndex;

        IdDeObjeto[] idDeObjetos = FindObjectsOfType<IdDeObjeto>();
        for(int i = 0;i < idDeObjetos.Length; i++)
        {
            idDeObjetos[i].id = i;
        }
    }

    void Update()
    {
        if (ganar)
        {
            // While ganar is set, the counter is forced to six every frame, which meets the
            // chapter-2 ending condition below.
            objetosGrabados = 6;
        }

        if (Input.GetKeyDown("space"))
        {
            luzPrincipal.EstadoVisionFantasma(!estadoVisionFantasma, true);
        }

        cantidadDeObjetosGrabados.text = objetosGrabados + "/" + "6";

        // On winning, the ending camera animation plays, the chapter is stored in
        // EstadoEntreEscenas and saved, and the menu loads 2.5 seconds later.
        if(capitulo == Capitulo.Capitulo2 && objetosGrabados >= 6)
        {
            FindObjectOfType<CamaraEfectos>().GetComponent<Animator>().Play("CamaraFinal");
            EstadoEntreEscenas.estadoEntreEscenas.ultimoCapituloGanado = estadoJuego.capituloActual;
            Invoke("CargarEscenaMenu",2.5f);
            GuardarCapitulo();
        }
    }

    void CargarEscenaMenu()
    {
        SceneManager.LoadScene("Menu");
    }

    public void EstadoIconoDeCarga(bool activado)
    {
        iconoDeCarga.SetActive(activado);
    }

    public void GuardarCapitulo()
    {
        int[] datos = CentroDeDatos.CargarArrayInt("datos");
        if(datos != null)
        {
            // Build index 2 marks datos[1], so the build index must be at least 1; a null array
            // means nothing is written.
            datos[estadoJuego.capituloActual - 1] = 1;

            CentroDeDatos.GuardarArrayInt("datos", datos);
        }
    }
}
