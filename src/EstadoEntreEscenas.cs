/*
 * A singleton that persists across scenes and carries the last won chapter's build index into
 * later scenes. Later copies destroy themselves, so the first instance's value survives.
 */
using UnityEngine;

public class EstadoEntreEscenas : MonoBehaviour
{
    public static EstadoEntreEscenas estadoEntreEscenas;
    [HideInInspector] public int ultimoCapituloGanado;

    void Awake()
    {
        if (estadoEntreEscenas == null)
        {
            estadoEntreEscenas = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (estadoEntreEscenas != this)
        {
            Destroy(gameObject);
        }
    }
}
