/*
 * Stages a scare at this zone. Start hides the child Niña_Grupo and records the zone's local
 * position. IniciarSusto freezes the first-person controller, detaches the zone, makes Camara look
 * at it with a side offset and shows its first child. RestaurarValoresDespuesDelSusto undoes each
 * of these steps. noTocandoNada tracks whether non-player colliders overlap the trigger.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class ZonaDeAparicion : MonoBehaviour
{
    public enum Ubicacion
    {
        Izquierda,
        Derecha
    }
    public Ubicacion ubicacion;

    [HideInInspector] public bool noTocandoNada = true;

    private FirstPersonController fps;
    private GameObject camaraPadre;
    private Camara camara;

    private Vector3 posicionLocalInicial;
    private Transform jugador;

    private Vector3 localPos;

    private void Awake()
    {
        fps = FindObjectOfType<FirstPersonController>();
        jugador = FindObjectOfType<Jugador>().transform;

        camaraPadre = FindObjectOfType<Camera>().transform.parent.gameObject;
        camara = FindObjectOfType<Camara>();
    }

    private void Start()
    {
        transform.Find("Niña_Grupo").gameObject.SetActive(false); 
        posicionLocalInicial = transform.localPosition;
    }

    public void IniciarSusto()
    {
        fps.enabled = false;
        // Detaching keeps the zone fixed in the world while the camera turns toward it; restoring
        // parents it to the player again and resets the recorded local position.
        transform.parent = null;

        Vector3 position = Vector3.zero; 

        switch (ubicacion)
        {
            case Ubicacion.Izquierda:
                position = new Vector3(-0.8f, 0.4f, 0);
                break;
            case Ubicacion.Derecha:
                position = new Vector3(0.2f, 0.4f, 0);
                break;
        }

        camara.Mirar(transform, position);

        transform.GetChild(0).gameObject.SetActive(true);
    }

    public void RestaurarValoresDespuesDelSusto()
    {
        fps.enabled = true;
        transform.SetParent(jugador);
        transform.localPosition = posicionLocalInicial;
        camara.DetenerMirar();
        transform.GetChild(0).gameObject.SetActive(false);
    }

    private void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag != "Jugador")
        {
            // The flag is cleared by any non-player overlap and set again when one non-player
            // collider leaves, even if others still overlap.
            noTocandoNada = false;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag != "Jugador")
        {
            noTocandoNada = true;
        }
    }
}
