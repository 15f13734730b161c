using UnityEngine;
using UnityEngine.UI;

public class CamaraEfectos : MonoBehaviour
{
    public Text tiempo;
    float tiempo_;
    float centecimas;
    float segundos;
    float minutos;
    float horas;

    void Update()
    {
        tiempo_ += Time.deltaTime;

        int t_int = (int)(tiempo_*100);

        horas = t_int / 360000;
        int h = (t_int / 6000) % 60;
        int m = (t_int % 6000) / 100;
        int c = (t_int % 100);

        tiempo.text = string.Format("{00:00}:{01:00}:{02:00}.{03:00}", horas, h, m, c);
    }
}
