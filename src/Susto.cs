/*
 * When the player enters its trigger, this object is parented to the camera and plays its sound.
 * For 0.6 seconds it is pulled toward a fixed spot just below and in front of the view, turned to
 * face back at the camera, and then it is deactivated.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Audio;

public class Susto : MonoBehaviour
{
    private GameObject jugador;
    private AudioSource audioSource;

    private Vector3 localPos;
    private Vector3 localRot;
   
    private void Awake()
    {
        jugador = FindObjectOfType<Jugador>().gameObject;
        localPos = new Vector3(0, -0.88f, 0.92f);
        localRot = new Vector3(0, 180, 0);
        audioSource = GetComponent<AudioSource>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Jugador"))
        {
            StartCoroutine(Asustar());
        }
    }

    IEnumerator Asustar()
    {
        transform.SetParent(FindObjectOfType<Camera>().transform);

        audioSource.Play();

        float tiempo = Time.time;

        while (Time.time < tiempo + 0.6f)
        {
            // A Slerp factor of 18 × deltaTime moves the object about 30% of the remaining way
            // each frame at 60 fps.
            transform.localPosition = Vector3.Slerp(transform.localPosition, localPos, 18 * Time.deltaTime);
            transform.localEulerAngles = localRot;
            
            yield return null;
        }
        gameObject.SetActive(false);
    }

    private void Desactivar()
    {
        gameObject.SetActive(false);
    }
}
