// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour): plain C# with the members that the game's scripts and the start call. Motor.cs runs it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destruido;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool nuloA = a is null || a.destruido, nuloB = b is null || b.destruido;
            return nuloA || nuloB ? nuloA && nuloB : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// A destroyed object is not Equal to null here, since only reference identity counts,
        /// unlike Unity, where Equals treats a destroyed object like null just as == does.
        /// </summary>
        public override bool Equals(object otro) => ReferenceEquals(this, otro);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// A component passed here fails its cast to GameObject, unlike Unity, where Destroy also
        /// removes a single component.
        /// </summary>
        public static void Destroy(Object objeto) => Motor.Destruir((GameObject)objeto);

        /// <summary>
        /// A component fails its cast here, unlike Unity, which also accepts a component on a root
        /// object.
        /// </summary>
        public static void DontDestroyOnLoad(Object objeto) => ((GameObject)objeto).persistente = true;

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        // Active objects only, in creation order.
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Motor.objetos.Where(g => g.activeInHierarchy).SelectMany(g => g.componentes).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> componentes = new List<Component>();
        internal bool persistente;
        bool activo = true;

        public string tag = "Untagged";

        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Motor.objetos.Add(this);
        }

        public bool activeSelf => activo;

        public bool activeInHierarchy => activo && !destruido && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool valor)
        {
            if (activo == valor)
                return;
            bool antes = activeInHierarchy;
            activo = valor;
            if (antes != activeInHierarchy)
                Motor.Propagar(this, valor);
        }

        public bool CompareTag(string etiqueta) => tag == etiqueta;

        public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => componentes.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            var componente = new T { gameObject = this };
            componentes.Add(componente);
            if (componente is MonoBehaviour comportamiento && !Motor.cargando && activeInHierarchy)
                Motor.Despertar(comportamiento);
            return componente;
        }

        public static GameObject Find(string nombre) => Motor.objetos.FirstOrDefault(g => g.activeInHierarchy && g.name == nombre);

        public static GameObject FindWithTag(string etiqueta) => Motor.objetos.FirstOrDefault(g => g.activeInHierarchy && g.tag == etiqueta);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // Depth first, the object itself included; inactive objects are skipped.
        public T GetComponentInChildren<T>()
        {
            if (!gameObject.activeInHierarchy)
                return default;
            T propio = GetComponent<T>();
            if (propio != null)
                return propio;
            foreach (Transform hijo in transform.hijos)
            {
                T encontrado = hijo.GetComponentInChildren<T>();
                if (encontrado != null)
                    return encontrado;
            }
            return default;
        }

        /// <summary>
        /// Inactive objects along the parent chain are searched too, unlike Unity, whose default
        /// form finds only components on active objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform actual = transform; actual is not null; actual = actual.parent)
            {
                T encontrado = actual.GetComponent<T>();
                if (encontrado != null)
                    return encontrado;
            }
            return default;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> hijos = new List<Transform>();
        Transform padre;

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get => padre; set => SetParent(value); }

        // Through the parents' position and rotation; scale is left out.
        public Vector3 position
        {
            get => padre is null ? localPosition : padre.position + padre.rotation * localPosition;
            set => localPosition = padre is null ? value : Quaternion.Inverse(padre.rotation) * (value - padre.position);
        }

        public Quaternion rotation
        {
            get => padre is null ? localRotation : padre.rotation * localRotation;
            set => localRotation = padre is null ? value : Quaternion.Inverse(padre.rotation) * value;
        }

        public Vector3 localEulerAngles { set => localRotation = Quaternion.Euler(value.x, value.y, value.z); }

        // Keeps the world position and rotation.
        public void SetParent(Transform nuevo)
        {
            Vector3 posicion = position;
            Quaternion giro = rotation;
            padre?.hijos.Remove(this);
            padre = nuevo;
            nuevo?.hijos.Add(this);
            position = posicion;
            rotation = giro;
        }

        /// <summary>
        /// Only a direct child whose name matches exactly is found, unlike Unity, which also
        /// follows paths split by '/'.
        /// </summary>
        public Transform Find(string nombre) => hijos.FirstOrDefault(h => h.name == nombre);

        public Transform GetChild(int indice) => hijos[indice];

        public void LookAt(Transform objetivo) => rotation = Quaternion.LookRotation(objetivo.position - position, Vector3.up);

        public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
    }

    public class Behaviour : Component
    {
        bool activo = true;

        public bool enabled
        {
            get => activo;
            set
            {
                if (activo == value)
                    return;
                activo = value;
                if (this is MonoBehaviour comportamiento && comportamiento.despierto && gameObject.activeInHierarchy)
                    Motor.Llamar(comportamiento, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool despierto, iniciado;

        public Coroutine StartCoroutine(IEnumerator rutina) => Motor.IniciarCorrutina(this, rutina);

        public void StopCoroutine(Coroutine corrutina)
        {
            if (corrutina != null)
                corrutina.terminada = true;
        }

        public void Invoke(string metodo, float segundos) => Motor.invocaciones.Add((this, metodo, Time.tiempo + segundos));

        public void CancelInvoke(string metodo) => Motor.invocaciones.RemoveAll(i => i.dueño == this && i.metodo == metodo);
    }
}
