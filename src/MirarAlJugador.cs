/*
 * Once Mirar is called, turns this transform each frame toward a rotation built from the negated
 * direction to the player. Mirar first disables an optional animator, and Reiniciar re-enables it
 * and stops the turning.
 */
using UnityEngine;

public class MirarAlJugador : MonoBehaviour
{
    //-----

    Transform jugador;

    //----

    public Animator animatorADesactivar;
    //----

    bool comenzarAMirar;

    //-----
    void Awake ()
    {
        jugador = FindObjectOfType<Jugador>().transform;
    }

    //---

    void Update ()
    {
        if(!comenzarAMirar)
            return;

        // The target is recomputed each frame so it follows a moving player, and Slerp at 5 *
        // deltaTime eases into it.
        Quaternion posicion = Quaternion.LookRotation((jugador.position - transform.position) * -1, Vector3.up);
        transform.rotation = Quaternion.Slerp(transform.rotation, posicion, 5 * Time.deltaTime);
    }

    //------

    public void Mirar()
    {
        if(animatorADesactivar != null)
        {
            animatorADesactivar.enabled = false;
        }

        comenzarAMirar = true;
    }

    //---

    public void Reiniciar()
    {
        if(animatorADesactivar != null)
        {
            animatorADesactivar.enabled = true;
        }

        comenzarAMirar = false;
    }
}
