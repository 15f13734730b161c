/*
 * Shows this object's renderers only while ghost vision is on, and records the object when the
 * player stands in its matching zone with its collider inside the camera view. Each frame, Update
 * reads EstadoJuego's vision flag. Recording runs as the IniciarAcciones coroutine, which after
 * four seconds adds the object to objetosGrabados and disables further recording for good. Turning
 * vision off, or the start of a scare, cancels a recording in progress through
 * DetenerProcesoDeGrabacion.
 */
using System.Collections;
using UnityEngine;

public class ObjetoSimple : MonoBehaviour
{
    private Jugador jugador;
    private LuzPrincipal luzPrincipal;
    private ObjetoVariante objetoVariante;
    private MeshRenderer mesh;
    private SkinnedMeshRenderer meshSkinned;

    private bool grabacionEnProceso;
    private Coroutine iniciarAcciones;
    private bool objetoDesactivado; 
    private bool activarPrimerSustoAlApagarLaCamara;

    private void Awake()
    {
        jugador = FindObjectOfType<Jugador>();
        luzPrincipal = FindObjectOfType<LuzPrincipal>();
        objetoVariante = FindObjectOfType<ObjetoVariante>();
        mesh = GetComponent<MeshRenderer>();
        meshSkinned = GetComponent<SkinnedMeshRenderer>();
    }

    private void Update()
    {
        bool visionFantasmaActiva = EstadoJuego.estadoJuego.estadoVisionFantasma;

        if (!visionFantasmaActiva)
        {
            if(mesh != null)
            {
                objetoVariante.EstadoDeVisibilidad(mesh, false);
            }
            if(meshSkinned != null)
            {
                objetoVariante.ArmaduraEstadoDeVisibilidad(meshSkinned, false);
            }

            if (grabacionEnProceso)
            {
                DetenerProcesoDeGrabacion();
            }

            // Once this object has been recorded, every frame with vision off sets
            // primerSustoGrabado.
            if (activarPrimerSustoAlApagarLaCamara)
            {
                EstadoJuego.estadoJuego.primerSustoGrabado = true;
            }
        }

        if(EstadoJuego.estadoJuego.sustoEnProceso && grabacionEnProceso)
        {
            DetenerProcesoDeGrabacion();
        }

        if (visionFantasmaActiva)
        {
            if (mesh != null)
            {
                objetoVariante.EstadoDeVisibilidad(mesh, true);
            }
            if (meshSkinned != null)
            {
                objetoVariante.ArmaduraEstadoDeVisibilidad(meshSkinned, true);
            }

            if (objetoDesactivado)
                return;

            // The zone id must equal this object's IdDeObjeto id, so only the object tied to the
            // player's current zone starts recording.
            if (jugador.enZonaDeObjetoVariante && jugador.idDeZona == GetComponent<IdDeObjeto>().id && objetoVariante.EsVisibleEnCamara(GetComponent<BoxCollider>()))
            {
                // Without this check the coroutine would restart every frame, and the four-second
                // wait would never finish.
                if (grabacionEnProceso)
                {
                    return;
                }

                if(iniciarAcciones != null)
                {
                    StopCoroutine(iniciarAcciones);
                }

                iniciarAcciones = StartCoroutine(IniciarAcciones());
            }
        }
    }

    private void DetenerProcesoDeGrabacion()
    {
        EstadoJuego.estadoJuego.EstadoIconoDeCarga(false);

        if (iniciarAcciones != null)
        {
            StopCoroutine(iniciarAcciones);
            grabacionEnProceso = false;
        }

        // Sounds are stopped only under forced vision when no scare is running, so the audio of a
        // scare keeps playing.
        if (EstadoJuego.estadoJuego.visionForzada && !EstadoJuego.estadoJuego.sustoEnProceso)
        {
            Sonidos.sonidos.DetenerSonidos();
        }
    }

    IEnumerator IniciarAcciones()
    {
        grabacionEnProceso = true;
        Sonidos.sonidos.ReproducirSonido(0, 0.9f);
        EstadoJuego.estadoJuego.EstadoIconoDeCarga(true);

        GameObject.FindWithTag("IconoDeCarga").GetComponent<Animator>().Play("IconoDeCarga");

        yield return new WaitForSeconds(4f);

        EstadoJuego.estadoJuego.EstadoIconoDeCarga(false);
        Mensajes.mensajes.IniciarMensajes(4, true);

        activarPrimerSustoAlApagarLaCamara = true;

        EstadoJuego.estadoJuego.objetosGrabados++;
       
        // Makes Update return before the zone check, so the object cannot be recorded or counted
        // twice.
        objetoDesactivado = true;
        grabacionEnProceso = false;
    }
}
