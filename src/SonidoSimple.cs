/*
 * Enables this object's AudioSource only while ghost vision is on, checked again every frame.
 */
using UnityEngine;

public class SonidoSimple : MonoBehaviour
{
    private AudioSource audioSource;

    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    private void Update()
    {
        audioSource.enabled = EstadoJuego.estadoJuego.estadoVisionFantasma;
    }
}
