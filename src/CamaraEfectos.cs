/*
 * Shows elapsed scaled play time as hours:minutes:seconds.hundredths, so it stops counting while
 * time scale is zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class CamaraEfectos : MonoBehaviour
{
    public Text tiempo;
    float tiempoTranscurrido;
    float centesimas;
    float segundos;
    float minutos;
    float horas;

    void Update()
    {
        tiempoTranscurrido += Time.deltaTime;

        // Example: 3725.5 s gives 372550 hundredths, which integer division splits into 1 h, 2
        // min, 5 s and 50, shown as 01:02:05.50.
        int centesimasTotales = (int)(tiempoTranscurrido*100);

        horas = centesimasTotales / 360000;
        minutos = (centesimasTotales / 6000) % 60;
        segundos = (centesimasTotales % 6000) / 100;
        centesimas = (centesimasTotales % 100);

        tiempo.text = string.Format("{00:00}:{01:00}:{02:00}.{03:00}", horas, minutos, segundos, centesimas);
    }
}
