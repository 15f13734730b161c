/*
 * Eases the animator speed toward 0 under ghost vision and back toward 1 otherwise.
 */
using UnityEngine;

public class SillaAmaca : MonoBehaviour
{
    private Animator animator;

    private void Awake()
    {
        animator = GetComponent<Animator>();    
    }

    private void Update()
    {
        bool visionFantasmaActiva = EstadoJuego.estadoJuego.estadoVisionFantasma;
        int velocidadAnimacion = visionFantasmaActiva ? 0 : 1;

        // At 60 fps, each frame closes about 8% of the remaining gap.
        animator.speed = Mathf.Lerp(animator.speed, velocidadAnimacion, 5 * Time.deltaTime);

    }
}
