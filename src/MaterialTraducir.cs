/*
 * Sets this object's MeshRenderer material to one of two assigned materials, chosen by
 * ManagerIdioma.idioma, at Start and whenever ManagerIdioma calls InicializarMateriales.
 */
using UnityEngine;

public class MaterialTraducir : MonoBehaviour
{
    private MeshRenderer material;

    [Header("Español")]
    public Material MaterialEspañol;

    [Header("Ingles")]
    public Material MaterialIngles;

    private void Awake()
    {
        material = GetComponent<MeshRenderer>();
    }

    private void Start()
    {
        InicializarMateriales();
    }

    public void InicializarMateriales()
    {
        if(ManagerIdioma.idioma == "español")
        {
            material.material = MaterialEspañol;
        }
        else
        {
            material.material = MaterialIngles;
        }
    }
}
