/*
 * A screen button that toggles ghost vision on press by flipping the shared game-state flag
 * through the scene's LuzPrincipal; it hides itself on Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BotonModoParanormal : MonoBehaviour, IPointerDownHandler
{
    LuzPrincipal luzPrincipal;

    void Awake()
    {
        luzPrincipal = FindObjectOfType<LuzPrincipal>();
    }

    void Start()
    {
        gameObject.SetActive(false);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        luzPrincipal.EstadoVisionFantasma(!EstadoJuego.estadoJuego.estadoVisionFantasma, true);
    }
}
