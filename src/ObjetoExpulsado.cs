/*
 * Throws a physics object once when the player enters its trigger: it sets the velocity to
 * direccion, adds rotacion as torque and plays sound 5, and later calls do nothing.
 */
using UnityEngine;

public class ObjetoExpulsado : MonoBehaviour
{
    Rigidbody rb;

    public Vector3 direccion;
    public Vector3 rotacion;

    bool yaFueExpulsado;

    //--------
    void Awake ()
    {
        rb = GetComponent<Rigidbody>();
    }

    //---------
    public void Expulsar ()
    {
        if(yaFueExpulsado)
            return;

        rb.velocity = direccion;
        rb.AddTorque(rotacion);

        yaFueExpulsado = true;

        Sonidos.sonidos.ReproducirSonido(5, 0.8f);
    }
}
