/*
 * Drives the camera rig's walking animation from the joystick and can keep the camera turned
 * toward a target. Update eases the parent Animator's speed toward 1 while the joystick moves and
 * toward 0 when idle, except during a scare, when the speed is left as it is. Mirar runs one
 * look-at coroutine at a time, which rotates until the player dies.
 */
using System.Collections;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class Camara : MonoBehaviour
{
    Joystick joystick;
    Animator animator;
    Coroutine mirarA;

    void Awake()
    {
        joystick = FindObjectOfType<Joystick>();
        animator = GetComponentInParent<Animator>();
    }

    void Update()
    {
        if (joystick.enMovimiento)
        {
            animator.speed = Mathf.Lerp(animator.speed, 1f, 7f * Time.deltaTime);
        }
        else if (!EstadoJuego.estadoJuego.sustoEnProceso)
        {
            animator.speed = Mathf.Lerp(animator.speed, 0f, 4f * Time.deltaTime);
        }
    }

    public void Mirar(Transform tf,Vector3 diferencia)
    {
        // Stopping the previous coroutine first keeps only one of them rotating the camera.
        if (mirarA != null) { StopCoroutine(mirarA); }
        mirarA = StartCoroutine(MirarA(tf,diferencia));
    }

    public void DetenerMirar()
    {
        if (mirarA != null) { StopCoroutine(mirarA); }
    }

    IEnumerator MirarA(Transform tf,Vector3 diferencia)
    {
        while (!EstadoJuego.estadoJuego.jugadorMuerto)
        {
            Quaternion rotacion = Quaternion.LookRotation(tf.position + diferencia - transform.position, Vector3.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotacion, 5f * Time.deltaTime);
            yield return null;
        }
    }
}
