/*
 * Pausing shows the pause panel and sets time scale to zero; resuming restores scale one and hides
 * it.
 */
using UnityEngine;

public class BotonesPausa : MonoBehaviour
{
    public GameObject cartelPausa;

    public void Pausar()
    {
        cartelPausa.SetActive(true);
        Time.timeScale = 0f;
    }

    public void Reanudar()
    {
        Time.timeScale = 1f;
        cartelPausa.SetActive(false);
    }
}
