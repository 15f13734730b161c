/*
 * Runs the chapter menu. On Awake it registers itself as the static instance, loads the saved
 * unlock flags, and shows the first child of each chapter object only where its flag is 1. Each
 * load method shows an interstitial ad and the loading sign, then loads the chapter scene five
 * seconds later through Invoke.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EstadoMenu : MonoBehaviour
{
    public static EstadoMenu estadoMenu;
    //----

    public GameObject cartelCargando;

    const int cantidadDeCapitulos = 2;
    public GameObject[] capitulos = new GameObject[cantidadDeCapitulos];

    int[] capitulosDesbloqueados = new int[cantidadDeCapitulos];

    //---

    void Awake ()
    {
        estadoMenu = this;

        InicializarEstadoDeCapitulos();
	}

    //---

    void InicializarEstadoDeCapitulos()
    {
        // A stored array shorter than the chapter count is padded with zeros and saved back, so
        // chapters missing from an older save read as locked; for example, stored {1} becomes {1,
        // 0}.
        capitulosDesbloqueados = CentroDeDatos.CargarArrayInt("datos");

        if(capitulosDesbloqueados != null)
        {
            if(capitulosDesbloqueados.Length < cantidadDeCapitulos)
            {
                int[] nuevoArray = new int[cantidadDeCapitulos];
                for(int a = 0; a < capitulosDesbloqueados.Length; a++)
                {
                    nuevoArray[a] = capitulosDesbloqueados[a];
                }

                CentroDeDatos.GuardarArrayInt("datos", nuevoArray);

                capitulosDesbloqueados = nuevoArray;
            }
        }

        // With no saved data, an all-locked array is created and saved at once.
        if(capitulosDesbloqueados == null)
        {
            capitulosDesbloqueados = new int[cantidadDeCapitulos];

            CentroDeDatos.GuardarArrayInt("datos", capitulosDesbloqueados);
        }


        for(int a = 0; a < capitulos.Length; a++)
        {
            if(capitulosDesbloqueados[a] == 1)
            {
                capitulos[a].transform.GetChild(0).gameObject.SetActive(true);
            }

            else
            {
                capitulos[a].transform.GetChild(0).gameObject.SetActive(false);
            }
        }

    }

    //---

    public void Cargar_Capitulo_1()
    {
        Centro_AdMob.centroAdMob.MostrarIntersticial();

        cartelCargando.SetActive(true);
        // Invoke takes the method name as a string, so renaming Cargar_Escena_Capitulo_1 breaks
        // the delayed load without a compile error.
        Invoke("Cargar_Escena_Capitulo_1", 5);
    }

    void Cargar_Escena_Capitulo_1()
    {
        SceneManager.LoadScene("Capitulo1");
    }

    //---

    public void Cargar_Capitulo_2()
    {
        Centro_AdMob.centroAdMob.MostrarIntersticial();

        cartelCargando.SetActive(true);
        Invoke("Cargar_Escena_Capitulo_2", 5);
    }

    void Cargar_Escena_Capitulo_2()
    {
        SceneManager.LoadScene("Capitulo2");
    }

    //---
}
