/*
 * A key that, when clicked within 8 units along the camera ray, opens its linked Puerta, plays a
 * sound and hides itself.
 */
using UnityEngine;

public class Llave : MonoBehaviour
{
    //----

    Camera camara;

    //-----
    public Puerta puerta;

    //-----
    void Awake()
    {
        camara = FindObjectOfType<Camera>();
    }

    //---

    void Start()
    {
        if(puerta != null)
        {
            // Start marks the linked door as locked behind this key.
            puerta.necesitaLlave = true;
        }
    }

    //---
    
    void Update ()
    {
        RaycastHit hit;
        Ray rayo = camara.ScreenPointToRay(Input.mousePosition);

        if(Input.GetMouseButtonDown(0))
        {
            if(Physics.Raycast(rayo, out hit, 8.0f))
            {
                // A click whose nearest hit is some other object is ignored.
                if(hit.transform != transform)
                    return;

                puerta.puertaAbierta = true;

                Sonidos.sonidos.ReproducirSonido(2, 0.6f);

                gameObject.SetActive(false);
            }
        }
	}
}
