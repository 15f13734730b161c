/*
 * Controls a ghost object that the player films. While ghost vision is on it is shown. When the
 * player is in the trigger with the matching IdDeObjeto id and ObjetoVariante reports the box
 * collider visible, a 4 s recording starts. Finishing turns vision off, freezes the animator,
 * disables the collider, shows message 3 and counts one more filmed object. Vision going off or a
 * scare starting during those 4 s stops the recording.
 */
using UnityEngine;
using System.Collections;

public class ObjetoAvanzado : MonoBehaviour
{
    //--------

    public enum Estado{ Oculto, Visible };
    public Estado estado;
    //-----

    Camera camara;
    Jugador jugador;
    LuzPrincipal luzPrincipal;
    ObjetoVariante objetoVariante;
    SkinnedMeshRenderer mesh;

    bool objetoDesactivado;
    bool estadoVisionFantasma;

    Coroutine iniciarAcciones;

    bool grabacionEnProceso;

    bool activarPrimerSustoAlApagarLaCamara;

    //--------

    public Animator animator;

    public MirarAlJugador hueso;
    
    //-------
    void Awake ()
    {
        camara = FindObjectOfType<Camera>();
        jugador = FindObjectOfType<Jugador>();
        luzPrincipal = FindObjectOfType<LuzPrincipal>();
        objetoVariante = FindObjectOfType<ObjetoVariante>();
        mesh = GetComponent<SkinnedMeshRenderer>();
    }

    //-------

    void Update ()
    {
        estadoVisionFantasma = EstadoJuego.estadoJuego.estadoVisionFantasma;

        // A Visible object stays shown whatever the vision state until it has been recorded, and
        // is hidden after that.
        if(estado == Estado.Visible)
        {
            if(!objetoDesactivado)
            {
                objetoVariante.ArmaduraEstadoDeVisibilidad(mesh, true);
            }

            else
            {
                objetoVariante.ArmaduraEstadoDeVisibilidad(mesh, false);
            }
        }

        if(!estadoVisionFantasma)
        {
            // Oculto objects are hidden whenever ghost vision is off.
            if(estado != Estado.Visible)
            {
                objetoVariante.ArmaduraEstadoDeVisibilidad(mesh, false);
            }

            if(grabacionEnProceso)
            {
                DetenerProcesoDeGrabacion();
            }

            if(activarPrimerSustoAlApagarLaCamara)
            {
                // Set on each vision-off frame after a recording; Jugador's scare cycle waits for
                // this flag.
                EstadoJuego.estadoJuego.primerSustoGrabado = true;
            }
        }

        if(EstadoJuego.estadoJuego.sustoEnProceso && grabacionEnProceso)
        {
            DetenerProcesoDeGrabacion();
        }

        //---

        if(objetoDesactivado)
            return;

        if(estadoVisionFantasma)
        {
            objetoVariante.ArmaduraEstadoDeVisibilidad(mesh, true);

            //Si el jugador se encuentra en la zona del objeto
            if(jugador.enZonaDeObjetoVariante && jugador.idDeZona == GetComponent<IdDeObjeto>().id && objetoVariante.EsVisibleEnCamara(GetComponent<BoxCollider>()))
            {
                // Returns while recording so the coroutine isn't restarted on every frame the
                // conditions hold.
                if(grabacionEnProceso)
                    return;

                if(iniciarAcciones != null)
                {
                    StopCoroutine(iniciarAcciones);
                }

                iniciarAcciones = StartCoroutine(IniciarAcciones());
            }
        }
    }

    //---

    void DetenerProcesoDeGrabacion()
    {
        EstadoJuego.estadoJuego.EstadoIconoDeCarga(false);

        if(iniciarAcciones != null)
        {
            StopCoroutine(iniciarAcciones);
            grabacionEnProceso = false;
        }

        // When vision was forced off, sounds stop, except while a scare is running.
        if(EstadoJuego.estadoJuego.visionForzada)
        {
            if(!EstadoJuego.estadoJuego.sustoEnProceso)
                Sonidos.sonidos.DetenerSonidos();
        }
    }

    //---

    IEnumerator IniciarAcciones()
    {
        grabacionEnProceso = true;

        Sonidos.sonidos.ReproducirSonido(0, 0.9f);

        EstadoJuego.estadoJuego.EstadoIconoDeCarga(true);
        GameObject.FindWithTag("IconoDeCarga").GetComponent<Animator>().Play("IconoDeCarga");

        // The bone restarts here and starts turning after 3 s; the recording completes 1 s later,
        // 4 s in all.
        hueso.Reiniciar();

        yield return new WaitForSeconds(3.0f);

        hueso.Mirar();

        yield return new WaitForSeconds(1.0f);

        // This turns vision off, so the next Update sees it off and sets primerSustoGrabado.
        luzPrincipal.EstadoVisionFantasma(false, false);

        if(animator != null)
        {
            animator.speed = 0;
        }

        GetComponent<Collider>().enabled = false;
        
        jugador.enZonaDeObjetoVariante = false;

        EstadoJuego.estadoJuego.EstadoIconoDeCarga(false);

        Mensajes.mensajes.IniciarMensajes(3);
        activarPrimerSustoAlApagarLaCamara = true;

        EstadoJuego.estadoJuego.objetosGrabados++;

        objetoDesactivado = true;
        grabacionEnProceso = false;
    }
}
