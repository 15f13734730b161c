// Stand-in for Unity's Standard Assets that the scripts use: the first-person controller, which walks its
// object where the host says while it is enabled, and the on-screen joystick with the project's enMovimiento.
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityStandardAssets.Characters.FirstPerson
{
    public class MouseLook
    {
        public float XSensitivity = 2f;
        public float YSensitivity = 2f;
    }

    public class FirstPersonController : MonoBehaviour
    {
        public MouseLook m_MouseLook = new MouseLook();

        Vector3? destino;

        /// <summary>The player walks there on the next frame this controller is enabled.</summary>
        public void Caminar(Vector3 lugar) => destino = lugar;

        void Update()
        {
            if (destino.HasValue)
                transform.position = destino.Value;
            destino = null;
        }
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public class Joystick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public bool enMovimiento;

        public void OnPointerDown(PointerEventData datos) => enMovimiento = true;

        public void OnPointerUp(PointerEventData datos) => enMovimiento = false;
    }
}
