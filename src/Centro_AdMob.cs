/*
 * Keeps one instance alive across scenes that shows an AdMob interstitial behind a sponsor panel.
 * Start registers test devices and preloads the interstitial. MostrarIntersticial shows the panel,
 * then after 1.8 seconds shows the ad unless ads are disabled. The panel hides when the ad opens,
 * or else two seconds later. Patrocinador.Start fills in the panel reference.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Centro_AdMob : MonoBehaviour
{
    public static Centro_AdMob centroAdMob;
    public static GameObject patrocinador;
    [HideInInspector] public bool publicidadDesactivada;

    void Awake()
    {
        // The first instance survives scene loads, and any later copy destroys itself.
        if (centroAdMob == null)
        {
            centroAdMob = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (centroAdMob != this)
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        string[] IDsDePrueba = new string[] { "TEST_DEVICE_ID_1", "TEST_DEVICE_ID_2",
                                              "TEST_DEVICE_ID_3", "TEST_DEVICE_ID_4" };

        EasyGoogleMobileAds.GetInterstitialManager().SetTestDevices(true, IDsDePrueba);
        EasyGoogleMobileAds.GetInterstitialManager().PrepareInterstitial("ADMOB_INTERSTITIAL_UNIT_ID");
    }

    public void MostrarIntersticial()
    {
        patrocinador.SetActive(true);
        Invoke("mostrar_anuncio", 1.8f);
    }

    void mostrar_anuncio()
    {
        if (publicidadDesactivada) { return; }
        EasyGoogleMobileAds.GetInterstitialManager().ShowInterstitial();
        EasyGoogleMobileAds.GetInterstitialManager().GetInterstitial().OnAdOpened = delegate ()
        {
            patrocinador.SetActive(false);
        };
        Invoke("desactivar_cartel", 2f);
    }

    void desactivar_cartel()
    {
        if (patrocinador == null)
        {
            FindObjectOfType<Patrocinador>().gameObject.SetActive(false);
        }
        else { patrocinador.SetActive(false); }
    }
}
