/*
 * Shows its mesh only while ghost vision is on, checked every frame.
 */
using UnityEngine;

public class ObjetoSinAcciones : MonoBehaviour
{
    MeshRenderer mesh;

    //-----
    void Awake ()
    {
        mesh = GetComponent<MeshRenderer>();
    }

    //---

    void Update ()
    {
        mesh.enabled = EstadoJuego.estadoJuego.estadoVisionFantasma;
    }
}
