/*
 * Offers a rewarded ad so the player can continue after death. Yes shows a Unity ad when one is
 * ready, and any ad result hides the offer panel and revives the Jugador; if no ad is ready, a
 * notice shows for 1.8 seconds. No reloads the current scene behind a loading panel. The static
 * field points to the most recently awakened instance.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class CentroPublicidad : MonoBehaviour
{
    public static CentroPublicidad centroPublicidad;
    public GameObject cartelPublicidad;
    public GameObject cartelCargando;
    public GameObject cartelNoCargo;

    void Awake()
    {
        centroPublicidad = this;
    }

    public void MostrarPublicidad()
    {
        ShowOptions opciones = new ShowOptions();
        opciones.resultCallback = AdCallbackhandler;

        if (Advertisement.IsReady())
        {
            Advertisement.Show(opciones);
        }
        else { PublicidadNoCargo(); }
    }

    void AdCallbackhandler(ShowResult result)
    {
        // Finished, skipped and failed results are handled alike, so the player revives even
        // without watching the ad.
        switch (result)
        {
            case ShowResult.Finished:
                ReiniciarValores();
                break;
            case ShowResult.Skipped:
                ReiniciarValores();
                break;
            case ShowResult.Failed:
                ReiniciarValores();
                break;
        }
    }

    public void ReiniciarValores()
    {
        cartelPublicidad.SetActive(false);
        FindObjectOfType<Jugador>().RevivirJugador();
    }

    public void Boton_Si()
    {
        MostrarPublicidad();
    }

    public void Boton_No()
    {
        cartelCargando.SetActive(true);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    void PublicidadNoCargo()
    {
        cartelNoCargo.SetActive(true);
        Invoke("DesactivarCartelNoCargo", 1.8f);
    }

    public void DesactivarCartelNoCargo()
    {
        cartelNoCargo.SetActive(false);
    }

    public void ActivarCartel()
    {
        // Invoke finds the method by its name string, so renaming Activar breaks this delay
        // without a compile error.
        Invoke("Activar",2.5f);
    }

    public void Activar()
    {
        cartelPublicidad.SetActive(true);
    }
}
