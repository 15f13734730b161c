// Stand-in for Unity's components as plain state (camera, boxes, rigidbody, animator, audio, light,
// renderers, texts, UI, PlayerPrefs in memory), the inspector attributes, and the namespaces
// UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events and UnityEngine.Audio.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The fixed screen, in pixels.</summary>
        public const float Ancho = 1600, Alto = 900;

        public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000;

        public float aspect => Ancho / Alto;

        public Ray ScreenPointToRay(Vector3 punto)
        {
            float vertical = MathF.Tan(fieldOfView * MathF.PI / 360f);
            var direccion = new Vector3((2 * punto.x / Ancho - 1) * vertical * aspect, (2 * punto.y / Alto - 1) * vertical, 1);
            return new Ray(transform.position, transform.rotation * direccion);
        }
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public abstract Bounds bounds { get; }
    }

    /// <summary>An axis-aligned box at the object's position plus center.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>
        /// Ignores the object's rotation and scale here, unlike Unity, where the box turns and
        /// scales with its transform.
        /// </summary>
        public override Bounds bounds => new Bounds(transform.position + center, size);
    }

    /// <summary>
    /// There is no gravity, mass or drag here; Unity applies gravity by default.
    /// </summary>
    public class Rigidbody : Component
    {
        internal Vector3 giro;

        public Vector3 velocity;

        public void AddTorque(Vector3 torque) => giro += torque;
    }

    public class Animator : Behaviour
    {
        public float speed = 1;

        /// <summary>The state last played.</summary>
        public string estado;

        /// <summary>
        /// Only records the name here; nothing animates, unlike Unity.
        /// </summary>
        public void Play(string nombre) => estado = nombre;
    }

    public class AudioClip : Object
    {
    }

    /// <summary>Plays from Play until Stop, while enabled on an active object.</summary>
    public class AudioSource : Behaviour
    {
        bool sonando;

        public AudioClip clip;
        public float volume = 1;

        /// <summary>
        /// Stays true until Stop here, whereas in Unity a non-looping clip stops playing when it
        /// ends.
        /// </summary>
        public bool isPlaying => sonando && enabled && gameObject.activeInHierarchy;

        public void Play() => sonando = true;

        public void Stop() => sonando = false;
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer
    {
        public Material material;
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Material : Object
    {
    }

    public class TextMesh : Component
    {
        public string text;
        public int fontSize;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    /// <summary>Kept in memory for the run; 0 and "" when nothing is saved.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> valores = new Dictionary<string, object>();

        public static float GetFloat(string clave) => valores.TryGetValue(clave, out object valor) ? (float)valor : 0;

        public static void SetFloat(string clave, float valor) => valores[clave] = valor;

        public static string GetString(string clave) => valores.TryGetValue(clave, out object valor) ? (string)valor : "";

        public static void SetString(string clave, string valor) => valores[clave] = valor;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string titulo)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minimo, int maximo)
        {
        }
    }

    public class ExecuteInEditMode : Attribute
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public int fontSize;
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData datos);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData datos);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.Audio
{
    /// <summary>Only so that Susto's import of UnityEngine.Audio resolves.</summary>
    public class AudioMixer : Object
    {
    }
}
