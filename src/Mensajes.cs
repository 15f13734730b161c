/*
 * Plays numbered on-screen message sequences as coroutines, one at a time, so starting one stops
 * the current one. Sequences 1 and 7 lock the first-person controller and joystick while they run,
 * and sequences 2 and 7 end by showing the paranormal-mode button. When soloMostrarUnaVez is true,
 * a number already in mensajesYaActivados is skipped. Only 1, 2 and 7 add themselves to that list,
 * so the other sequences can repeat. Each line is picked from its Spanish or English string by
 * ManagerIdioma.idioma.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.CrossPlatformInput;

public class Mensajes : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; Jugador and ObjetoAvanzado reach the component through it.
    /// </summary>
    public static Mensajes mensajes = null;

    //---

    public GameObject fondoNegro;

    FirstPersonController fps;
    GameObject joystick;
    GameObject botonModoParanormal;

    Text texto;

    //----

    Coroutine controlador;

    // The intro, 1 or 7, that has movement locked right now; 0 when none.
    int introEnCurso;

    /// <summary>
    /// Sequence numbers that have recorded themselves as shown.
    /// </summary>
    List<int> mensajesYaActivados = new List<int>();

    //---

    void Awake()
    {
        mensajes = this;

        fps = FindObjectOfType<FirstPersonController>();
        // A Joystick and a BotonModoParanormal must exist in the scene at Awake, or dereferencing
        // the null result throws.
        joystick = FindObjectOfType<Joystick>().gameObject;
        botonModoParanormal = FindObjectOfType<BotonModoParanormal>().gameObject;
        texto = GetComponent<Text>();
    }

    //---

    public void IniciarMensajes(int index, bool soloMostrarUnaVez = true)
    {
        if(controlador != null)
        {
            // Stopping a sequence does not undo what it already set, such as the shown text or the
            // backdrop; a stopped intro still gives back movement and the joystick, and intro 7
            // its button.
            StopCoroutine(controlador);

            if(introEnCurso != 0)
            {
                fps.enabled = true;
                joystick.SetActive(true);

                if(introEnCurso == 7)
                    botonModoParanormal.SetActive(true);

                introEnCurso = 0;
            }
        }

        // A number that will be skipped still stops the running sequence, because the skip check
        // happens inside the coroutine.
        controlador = StartCoroutine(Controlador(index, soloMostrarUnaVez));
    }

    //---

    IEnumerator Controlador(int index, bool soloMostrarUnaVez = true)
    {
        if(soloMostrarUnaVez && mensajesYaActivados.Contains(index))
            yield break;

        switch(index)
        {
            case 1:
            {
                // Movement and joystick stay locked for the whole intro, 1 + 2.5 + 3.5 = 7 s, unless
                // another message stops it.
                fps.enabled = false;
                joystick.SetActive(false);
                introEnCurso = index;

                // Recorded before the first wait, so the intro won't replay even if another
                // message stops it.
                mensajesYaActivados.Add(index);

                yield return new WaitForSeconds(1.0f);

                AsignarTexto("ESTE SITIO HUELE MUY MAL", "THIS PLACE SMELLS SO BAD");

                yield return new WaitForSeconds(2.5f);

                AsignarTexto("AL PARECER EL ASILO LLEVA AÑOS ABANDONADO", "APPARENTLY THE PLACE WAS ABANDONED YEARS AGO");

                yield return new WaitForSeconds(3.5f);

                AsignarTexto(string.Empty, string.Empty);

                fps.enabled = true;
                joystick.SetActive(true);
                introEnCurso = 0;
            }
            break;

            // Runs 3 + 3.5 + 0.5 = 7 s without locking movement, then shows the button.
            case 2:
            {
                AsignarTexto("AQUI SIENTO UNA GRAN INTERFERENCIA EN EL RECEPTOR", "HERE I FEEL A BIG INTERFERENCE IN THE RECEIVER");

                yield return new WaitForSeconds(3.0f);

                AsignarTexto("DEBO ACTIVAR EL SENSOR DE ACTIVIDAD PARANORMAL", "I MUST ACTIVATE THE PARANORMAL ACTIVITY SENSOR");

                yield return new WaitForSeconds(3.5f);

                AsignarTexto(string.Empty, string.Empty);

                yield return new WaitForSeconds(0.5f);

                botonModoParanormal.SetActive(true);

                // Recorded only after the full sequence, so if another message stops it earlier it
                // can play again and the button won't yet have been shown.
                mensajesYaActivados.Add(index);
            }
            break;

            case 3:
            {
                yield return new WaitForSeconds(0.5f);

                AsignarTexto("¡LO GRABE!", "I SHOT IT!");

                yield return new WaitForSeconds(2.5f);

                AsignarTexto(string.Empty, string.Empty);
            }
            break;

            case 4:
            {
                yield return new WaitForSeconds(0.5f);

                AsignarTexto("¡LO TENGO!", "I GOT IT!");

                yield return new WaitForSeconds(2.5f);

                AsignarTexto(string.Empty, string.Empty);
            }
            break;

            case 5:
            {
                yield return new WaitForSeconds(0.2f);

                AsignarTexto("¡DEBO APAGAR LA CAMARA!", "I MUST TURN OFF THE CAMERA!");

                yield return new WaitForSeconds(1.5f);

                AsignarTexto(string.Empty, string.Empty);
            }
            break;

            case 6:
            {
                yield return new WaitForSeconds(0.2f);

                AsignarTexto("AUN ME FALTAN COSAS QUE FILMAR", "I STILL HAVE THINGS TO FILM");

                yield return new WaitForSeconds(2.5f);

                AsignarTexto(string.Empty, string.Empty);
            }
            break;

            // Locks movement for 0.2 + 3 + 3 = 6.2 s and records itself at once, like case 1.
            case 7:
            {
                fps.enabled = false;
                joystick.SetActive(false);
                introEnCurso = index;

                mensajesYaActivados.Add(index);

                yield return new WaitForSeconds(0.2f);

                AsignarTexto("QUE EXTRAÑO SE SIENTE ESTAR AQUI", "I FEEL STRANGE TO BE HERE");

                yield return new WaitForSeconds(3.0f);

                AsignarTexto("ME PREGUNTO DE DONDE VENDRAN ESOS RUIDOS", "WHERE WILL THAT NOISE COME FROM?");

                yield return new WaitForSeconds(3.0f);

                AsignarTexto(string.Empty, string.Empty);

                // The button appears before movement returns; IniciarMensajes also shows it when
                // it stops this intro early.
                botonModoParanormal.SetActive(true);

                fps.enabled = true;
                joystick.SetActive(true);
                introEnCurso = 0;
            }
            break;

            case 8:
            {
                AsignarTexto("¡NO LA MIRES!", "DO NOT LOOK AT HER!");

                yield return new WaitForSeconds(1.5f);

                AsignarTexto(string.Empty, string.Empty);
            }
            break;
        }
    }

    //---

    void AsignarTexto(string español, string ingles)
    {
        // Calls that clear the line pass two empty strings, which hides the black backdrop; any
        // other pair shows it.
        if(español == string.Empty || ingles == string.Empty)
            fondoNegro.SetActive(false);

        else
            fondoNegro.SetActive(true);

        // Any language value other than exactly "español" shows the English text.
        if(ManagerIdioma.idioma == "español")
        {
            texto.text = español;
        }

        else
        {
            texto.text = ingles;
        }
    }
}
