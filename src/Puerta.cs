/*
 * Opens a door when the player clicks it. A left click casts a ray from the camera through the
 * pointer for up to 8 units, and only a hit on this object's own transform is handled. A normal
 * door opens freely, or, if it needs a key, only when puertaAbierta is set and the player is in
 * its zone. Otherwise its indicator shows for three seconds and a sound plays. The basement door
 * ends the chapter once six or more objects are recorded: it disables player control and loads the
 * Menu scene after 2.5 seconds.
 */
using UnityEngine;

using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Characters.FirstPerson;

public class Puerta : MonoBehaviour
{
    public enum TipoDePuerta
    {
        PuertaNormal, 
        PuertaSotano
    }
    public TipoDePuerta tipo;

    private Camera camara;
    private Animator animator;
    private Indicador indicador;
    private FirstPersonController fps;
    private GameObject joystick;

    /// <summary>
    /// These are not assigned in this class, so all three start false.
    /// </summary>
    [HideInInspector] public bool enZona;
    [HideInInspector] public bool necesitaLlave;
    [HideInInspector]public bool puertaAbierta;

    private void Awake()
    {
        indicador = GetComponentInChildren<Indicador>();
        fps = FindObjectOfType<FirstPersonController>();
        joystick = FindObjectOfType<Joystick>().gameObject;
        camara = FindObjectOfType<Camera>();
    }

    private void Start()
    {
        indicador.gameObject.SetActive(false);
    }

    void Update()
    {
        Ray ray = camara.ScreenPointToRay(Input.mousePosition);
      
        if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray,out RaycastHit hit, 8))
        {
            if (hit.transform != transform)
            {
                return;
            }    

            switch (tipo)
            {
                case TipoDePuerta.PuertaNormal:

                    if (necesitaLlave)
                    {
                        if (puertaAbierta)
                        {
                            if (!enZona)
                            {
                                return;
                            }

                            AbrirPuerta();
                        }
                        else
                        {
                            ActivarIndicador();
                            Sonidos.sonidos.ReproducirSonido(1,0.9f);
                        }
                    }
                    else
                    {
                        AbrirPuerta();
                    }
                    break;
                case TipoDePuerta.PuertaSotano:
                    AbrirPuerta();
                    break;
            }
        }
    }

    private void AbrirPuerta()
    {
        // Fetched from the children on each opening; the basement branch uses this object's own
        // Animator instead.
        animator = GetComponentInChildren<Animator>();

        switch (tipo)
        {
            case TipoDePuerta.PuertaNormal:
                animator.Play("AbrirPuerta");
                Sonidos.sonidos.ReproducirSonido(4,0.7f);
                break;
            case TipoDePuerta.PuertaSotano:

                // For example, with five recorded objects the door stays shut and message 6 is
                // shown instead.
                if(EstadoJuego.estadoJuego.objetosGrabados >= 6)
                {
                    GetComponent<Animator>().Play("PuertaSotano");
                    FindObjectOfType<CamaraEfectos>().GetComponent<Animator>().Play("CamaraFinal");
                    EstadoEntreEscenas.estadoEntreEscenas.ultimoCapituloGanado = EstadoJuego.estadoJuego.capituloActual;
                    fps.enabled = false;
                    joystick.SetActive(false);
                    Invoke("CargarEscenaMenu",2.5f);
                    // The chapter is saved right away; only the scene load waits on the Invoke.
                    EstadoJuego.estadoJuego.GuardarCapitulo();
                }
                else
                {
                    Mensajes.mensajes.IniciarMensajes(6, false);
                }

                break;
        }
    }

    void CargarEscenaMenu()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
    }

    void ActivarIndicador()
    {
        indicador.gameObject.SetActive(true);

        // Cancelling first restarts the three-second timer on repeated clicks instead of hiding
        // the indicator early.
        CancelInvoke(nameof(DesactivarIndicador));
        Invoke(nameof(DesactivarIndicador), 3);
    }

    void DesactivarIndicador()
    {
        indicador.gameObject.SetActive(false);
    }
}
