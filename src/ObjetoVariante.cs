using UnityEngine;
public class ObjetoVariante : MonoBehaviour
{
    private Camera camara;
    private void Awake()
    {
        // FindObjectOfType returns whichever active Camera it finds first.
        camara = FindObjectOfType<Camera>();
    }

    public void DetenerAnimator(Animator anim)
    {
        anim.speed = 0;
    }

    public void EstadoDeVisibilidad(MeshRenderer mesh, bool activado)
    {
        mesh.enabled = activado;
    }

    public void ArmaduraEstadoDeVisibilidad(SkinnedMeshRenderer mesh, bool activado)
    {
        mesh.enabled = activado;
    }

    /// <summary>
    /// This tests the collider's world bounds against the frustum planes only. An object hidden
    /// behind a wall still counts as visible.
    /// </summary>
    public bool EsVisibleEnCamara(BoxCollider coll) // para utilizarlo hay que usar start y no awake para que la elementos de Camere esten asignados
    {
        Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camara);

        if (GeometryUtility.TestPlanesAABB(planes, coll.bounds))
        {
            return true;
        }

        return false;
    }
}
