/*
 * Registers this sponsor panel with Centro_AdMob, then hides it until it is needed.
 */
using UnityEngine;

public class Patrocinador : MonoBehaviour
{
    void Start()
    {
        Centro_AdMob.patrocinador = gameObject;
        gameObject.SetActive(false);
    }
}
