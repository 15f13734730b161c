/*
 * When enabled, shows the saved look sensitivity on the slider. When disabled, saves the slider
 * value to PlayerPrefs and applies it to both mouse-look axes.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using UnityEngine.UI;

public class Sensibilidad : MonoBehaviour
{
    private FirstPersonController fps;
    private Slider slider;
    private float sensibilidad;

    private void Awake()
    {
        fps = FindObjectOfType<FirstPersonController>();
        slider = GetComponentInChildren<Slider>();
    }

    private void OnEnable()
    {
        // GetFloat returns 0 if the key has never been saved.
        sensibilidad = PlayerPrefs.GetFloat("Sensibilidad");
        slider.value = sensibilidad;
    }

    private void OnDisable()
    {
        sensibilidad = slider.value;
        PlayerPrefs.SetFloat("Sensibilidad", sensibilidad);
        fps.m_MouseLook.XSensitivity = sensibilidad;
        fps.m_MouseLook.YSensitivity = sensibilidad;
    }
}
