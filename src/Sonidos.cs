/*
 * Exposes the scene's sounds through a static instance that is set in each Awake, so the last
 * instance to wake is the one used. The indexed sources in grupoSonidos are started, stopped and
 * given a volume one by one. Clips from grupoSonidosVarios all share the single sonidosVarios
 * source, so starting one clip cuts off another.
 */
using UnityEngine;

public class Sonidos : MonoBehaviour
{
    public static Sonidos sonidos;

    public AudioSource[] grupoSonidos;
    public AudioClip[] grupoSonidosVarios;
    public AudioSource sonidosVarios;

    private void Awake()
    {
        sonidos = this;
    }

    public void Reproducir(int index)
    {
        if (!grupoSonidos[index].isPlaying)
        {
            grupoSonidos[index].Play();
        }
    }

    public void Detener(int index)
    {
        if (grupoSonidos[index].isPlaying)
        {
            grupoSonidos[index].Stop();
        }
    }

    public void ReproducirSonido(int index, float volumen = 0.9f)
    {
        // A request for the clip that is already playing is ignored instead of restarting it.
        if (sonidosVarios.clip == grupoSonidosVarios[index] && sonidosVarios.isPlaying)
        {
            return;
        }
        sonidosVarios.clip = grupoSonidosVarios[index];
        sonidosVarios.volume = volumen;
        sonidosVarios.Play();
    }

    public void DetenerSonidos()
    {
        if (sonidosVarios.isPlaying)
        {
            sonidosVarios.Stop();
        }
    }

    public void AsignarVolumen(int index,float valor)
    {
        grupoSonidos[index].volume = valor;
    }
}
