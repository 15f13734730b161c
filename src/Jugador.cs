/*
 * Drives the player's scare-and-death cycle and tracks which trigger zones the player is in. A
 * coroutine waits a random 20–39 s (Random.Range with ints excludes the upper bound). It then
 * polls each frame until a spawn zone is clear while ghost vision is on, the first scare is
 * recorded and the player is alive. At that point it starts the scare and schedules JugadorMuere
 * 2.2 s later. Update cancels that death and ends the scare as soon as ghost vision turns off.
 */
using UnityEngine;
using System.Collections;

public class Jugador : MonoBehaviour
{
    //------
    LuzPrincipal luzPrincipal;
    EstadoJuego estadoJuego;
    Animator animatorCamara;

    //----------

    public ZonaDeAparicion[] zonasDeAparicion;
    float tiempoPorSusto;

    [HideInInspector]
    public bool enZonaDeObjetoVariante;

    [HideInInspector]
    public int idDeZona;


    public bool limitar;

    //----------
    void Awake ()
    {
        luzPrincipal = FindObjectOfType<LuzPrincipal>();
        estadoJuego = FindObjectOfType<EstadoJuego>();
        animatorCamara = FindObjectOfType<Camara>().GetComponentInParent<Animator>();
    }

    //---

    void Start ()
    {
        tiempoPorSusto = Random.Range(20, 40);

        StartCoroutine(CicloDeSustos());
    }

    //---

    void Update()
    {
        if(limitar)
        {
            // Clamps only the height, to at most 0.7100004; x and z are left as they are.
            transform.position = new Vector3(transform.position.x, transform.position.y > 0.7100004f ? 0.7100004f : transform.position.y, transform.position.z);
        }

        if(estadoJuego.sustoEnProceso)
        {
            if(!estadoJuego.estadoVisionFantasma)
            {
                // The pending death is cancelled before the scare is cleared, so turning off the
                // camera within the 2.2 s window saves the player.
                CancelInvoke("JugadorMuere");
                DetenerSusto();
            }
        }
    }

    //---

    IEnumerator CicloDeSustos()
    {
        while(true)
        {
            yield return new WaitForSeconds(tiempoPorSusto);

            bool enEspera = true;

            while(enEspera)
            {
                // Only the first two entries of zonasDeAparicion are checked, and the loop stops
                // at the first zone that starts a scare.
                for(int a = 0; a < 2 && enEspera; a++)
                {
                    if(zonasDeAparicion[a].noTocandoNada && estadoJuego.estadoVisionFantasma && estadoJuego.primerSustoGrabado && !estadoJuego.jugadorMuerto)
                    {
                        zonasDeAparicion[a].IniciarSusto();

                        Sonidos.sonidos.ReproducirSonido(3, 0.9f);

                        enEspera = false;
                        estadoJuego.sustoEnProceso = true;

                        Mensajes.mensajes.IniciarMensajes(5);

                        Invoke("JugadorMuere", 2.2f);
                    }
                }
                
                // Waits one frame between polls so the game keeps running while no zone qualifies.
                yield return null;
            }

            tiempoPorSusto = Random.Range(20, 40);
        }
    }

    //---

    void DetenerSusto()
    {
        estadoJuego.sustoEnProceso = false;

        for(int a = 0; a < 2; a++)
        {
            zonasDeAparicion[a].RestaurarValoresDespuesDelSusto();
        }

        luzPrincipal.EstadoVisionFantasma(false, true);
    }

    //---

    void JugadorMuere()
    {
        // Guards the delayed Invoke: death happens only if ghost vision is still on and the player
        // isn't already dead.
        if(!estadoJuego.estadoVisionFantasma || estadoJuego.jugadorMuerto)
            return;

        animatorCamara.Play("CamaraMuriendo");
        animatorCamara.speed = 1;

        estadoJuego.jugadorMuerto = true;

        CentroPublicidad.centroPublicidad.ActivarCartel();

        Invoke("MostrarIntersticial", 1.5f);
    }
    void MostrarIntersticial()
    {
        Centro_AdMob.centroAdMob.MostrarIntersticial();
    }

    //----

    public void RevivirJugador()
    {
        estadoJuego.jugadorMuerto = false;

        // jugadorMuerto is cleared first because DetenerSusto calls
        // LuzPrincipal.EstadoVisionFantasma, which returns early while the player is dead.
        DetenerSusto();

        animatorCamara.Play("CamaraCaminando");
    }

    //----

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("ObjetoVariante"))
        {
            enZonaDeObjetoVariante = true;
            // Needs an IdDeObjeto on every trigger tagged ObjetoVariante.
            idDeZona = other.GetComponent<IdDeObjeto>().id;

            if(estadoJuego.capitulo == EstadoJuego.Capitulo.Capitulo1)
            {
                Mensajes.mensajes.IniciarMensajes(2);
            }
        }

        else if(other.gameObject.CompareTag("ZonaDeAnimacion"))
        {
            //Animador que activa un hueso
            other.GetComponent<Animator>().Play(other.name);
        }

        else if(other.gameObject.CompareTag("ObjetoExpulsado"))
        {
            other.GetComponent<ObjetoExpulsado>().Expulsar();
        }

        else if(other.gameObject.CompareTag("Puerta"))
        {
            other.GetComponent<Puerta>().enZona = true;
        }
    }

    //---

    void OnTriggerStay(Collider other)
    {
        if(other.gameObject.CompareTag("ObjetoVariante"))
        {
            enZonaDeObjetoVariante = true;
            idDeZona = other.GetComponent<IdDeObjeto>().id;
        }

        else if(other.gameObject.CompareTag("Puerta"))
        {
            other.GetComponent<Puerta>().enZona = true;
        }
    }

    //---

    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.CompareTag("ObjetoVariante"))
        {
            // Leaving any ObjetoVariante trigger clears the flag, even if another one still
            // overlaps; OnTriggerStay from that other trigger sets it again.
            enZonaDeObjetoVariante = false;
        }

        else if(other.gameObject.CompareTag("Puerta"))
        {
            other.GetComponent<Puerta>().enZona = false;
        }
    }
}
