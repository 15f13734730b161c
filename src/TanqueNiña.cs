/*
 * Plays the TanqueNiña animation state whenever an object tagged Jugador enters this trigger.
 */
using UnityEngine;

public class TanqueNiña : MonoBehaviour
{
    private Animator animator;

    private void Awake()
    {
       animator = GetComponent<Animator>(); 
    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Jugador"))
        {
            animator.Play("TanqueNiña");    
        }
    }
}
