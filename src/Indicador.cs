/*
 * Turns this object toward the scene camera every frame; its x scale is negated once at Start,
 * which mirrors it.
 */
using UnityEngine;

public class Indicador : MonoBehaviour
{
    Transform objetivo;

    void Awake()
    {
        objetivo = FindObjectOfType<Camera>().transform;
    }

    void Start()
    {
        transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
    }

    void Update()
    {
        transform.LookAt(objetivo);
    }
}
