/*
 * Holds an integer id that Jugador and ObjetoAvanzado compare to match zones with objects.
 */
using UnityEngine;

public class IdDeObjeto : MonoBehaviour
{
    [HideInInspector]
    public int id;
}
