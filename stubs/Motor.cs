// Stand-in for the Unity engine's player loop: scenes, lifecycle messages, coroutines, Invoke, game time,
// input, trigger boxes and scene loading. Motor is the small class that the start and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Motor
    {
        public const float Paso = 1f / 60;

        internal static readonly List<GameObject> objetos = new List<GameObject>();
        internal static readonly List<(MonoBehaviour dueño, string metodo, double hora)> invocaciones = new List<(MonoBehaviour, string, double)>();
        internal static bool cargando;
        internal static string pendiente;
        internal static Scene activa;

        static readonly Dictionary<string, (int indice, Action disponer)> escenas = new Dictionary<string, (int, Action)>();
        static readonly List<Coroutine> corrutinas = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider, Collider)> contactos = new HashSet<(Collider, Collider)>();
        static int cuadro;

        /// <summary>The build index is the order of registration.</summary>
        public static void RegistrarEscena(string nombre, Action disponer) =>
            escenas[nombre] = (escenas.TryGetValue(nombre, out var escena) ? escena.indice : escenas.Count, disponer);

        public static void PulsarTecla(string tecla) => Input.tecla = tecla;

        public static void TocarPantalla(Vector3 punto)
        {
            Input.clic = true;
            Input.mousePosition = punto;
        }

        public static void Correr(float segundos)
        {
            for (int i = 0; i < Math.Round(segundos / Paso); i++)
                Cuadro();
        }

        public static void Cuadro()
        {
            cuadro++;
            // Every frame lasts exactly 1/60 s scaled by timeScale here; Unity's deltaTime is the
            // measured frame time.
            Time.deltaTime = Paso * Time.timeScale;
            Time.tiempo += Time.deltaTime;

            Iniciar();
            Camera camara = Object.FindObjectOfType<Camera>();
            if (Input.clic && camara != null && Physics.Raycast(camara.ScreenPointToRay(Input.mousePosition), out RaycastHit golpe, float.PositiveInfinity))
                Enviar(golpe.transform.gameObject, "OnMouseDown");

            foreach (MonoBehaviour comportamiento in Comportamientos())
            {
                if (comportamiento.iniciado && Vivo(comportamiento))
                    Llamar(comportamiento, "Update");
            }

            // Triggers are checked after Update and once per frame here, whereas Unity runs
            // physics and OnTrigger messages in its fixed step, before Update.
            Fisica();

            foreach (var invocacion in invocaciones.Where(i => i.hora <= Time.tiempo).ToList())
            {
                invocaciones.Remove(invocacion);
                if (!invocacion.dueño.destruido)
                    Llamar(invocacion.dueño, invocacion.metodo);
            }

            foreach (Coroutine corrutina in corrutinas.ToList())
            {
                if (!corrutina.terminada && (corrutina.hora < 0 ? corrutina.cuadro < cuadro : corrutina.hora <= Time.tiempo))
                    Avanzar(corrutina);
            }
            corrutinas.RemoveAll(c => c.terminada);

            Input.tecla = null;
            Input.clic = false;
            if (pendiente != null)
                CargarEscena();
        }

        static void Iniciar()
        {
            foreach (MonoBehaviour comportamiento in Comportamientos())
            {
                if (!comportamiento.iniciado && Vivo(comportamiento))
                {
                    comportamiento.iniciado = true;
                    Llamar(comportamiento, "Start");
                }
            }
        }

        /// <summary>Destroys every object, time, input, saved prefs and the ad stand-ins' state.</summary>
        public static void Reiniciar()
        {
            foreach (GameObject objeto in objetos.ToList())
                Marcar(objeto);
            invocaciones.Clear();
            corrutinas.Clear();
            contactos.Clear();
            PlayerPrefs.valores.Clear();
            Time.tiempo = 0;
            Time.timeScale = 1;
            Input.tecla = null;
            Input.clic = false;
            pendiente = null;
            Advertisement.listo = true;
            EasyGoogleMobileAds.gestor = new InterstitialManager();
        }

        static IEnumerable<MonoBehaviour> Comportamientos() => objetos.SelectMany(g => g.componentes).OfType<MonoBehaviour>().ToList();

        static bool Vivo(Behaviour comportamiento) => !comportamiento.destruido && comportamiento.enabled && comportamiento.gameObject.activeInHierarchy;

        // Messages are found by name, private ones too. An exception is reported and the game goes on.
        internal static void Llamar(MonoBehaviour comportamiento, string metodo, params object[] argumentos)
        {
            var clave = (comportamiento.GetType(), metodo);
            if (!metodos.TryGetValue(clave, out MethodInfo info))
                metodos[clave] = info = clave.Item1.GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info == null || info.GetParameters().Length != argumentos.Length)
                return;
            try
            {
                info.Invoke(comportamiento, argumentos);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine($"{clave.Item1.Name}.{metodo}: {e.InnerException?.Message}");
            }
        }

        static void Enviar(GameObject objeto, string metodo, params object[] argumentos)
        {
            foreach (MonoBehaviour comportamiento in objeto.componentes.OfType<MonoBehaviour>().ToList())
            {
                if (objeto.activeInHierarchy)
                    Llamar(comportamiento, metodo, argumentos);
            }
        }

        internal static void Despertar(MonoBehaviour comportamiento)
        {
            if (!comportamiento.despierto)
            {
                comportamiento.despierto = true;
                Llamar(comportamiento, "Awake");
            }
            if (Vivo(comportamiento))
                Llamar(comportamiento, "OnEnable");
        }

        // Awake and OnEnable, or OnDisable and the end of its coroutines, down the hierarchy.
        internal static void Propagar(GameObject objeto, bool activo)
        {
            if (cargando)
                return;
            foreach (MonoBehaviour comportamiento in objeto.componentes.OfType<MonoBehaviour>().ToList())
            {
                if (objeto.activeInHierarchy != activo)
                    return;
                if (activo)
                {
                    Despertar(comportamiento);
                    continue;
                }
                if (comportamiento.despierto && comportamiento.enabled)
                    Llamar(comportamiento, "OnDisable");
                corrutinas.ForEach(c => c.terminada |= c.dueño == comportamiento);
            }
            foreach (Transform hijo in objeto.transform.hijos.ToList())
            {
                if (hijo.gameObject.activeSelf)
                    Propagar(hijo.gameObject, activo);
            }
        }

        /// <summary>
        /// No OnDestroy message is sent here, whereas Unity calls OnDestroy on each script of a
        /// destroyed object that had been active.
        /// </summary>
        internal static void Destruir(GameObject objeto)
        {
            if (objeto.destruido)
                return;
            if (objeto.activeInHierarchy)
                Propagar(objeto, false);
            objeto.transform.parent?.hijos.Remove(objeto.transform);
            Marcar(objeto);
        }

        static void Marcar(GameObject objeto)
        {
            objeto.destruido = true;
            objetos.Remove(objeto);
            objeto.componentes.ForEach(c => c.destruido = true);
            objeto.transform.hijos.ForEach(h => Marcar(h.gameObject));
        }

        // Non-persistent objects go, the layout runs, then Awake and OnEnable for each active object, then Start.
        static void CargarEscena()
        {
            string nombre = pendiente;
            pendiente = null;
            foreach (GameObject objeto in objetos.ToList())
            {
                if (objeto.transform.parent is null && !objeto.persistente)
                    Destruir(objeto);
            }
            activa = new Scene { name = nombre, buildIndex = escenas[nombre].indice };
            cargando = true;
            escenas[nombre].disponer();
            cargando = false;
            foreach (MonoBehaviour comportamiento in Comportamientos())
            {
                if (!comportamiento.despierto && !comportamiento.destruido && comportamiento.gameObject.activeInHierarchy)
                    Despertar(comportamiento);
            }
            Iniciar();
        }

        internal static Coroutine IniciarCorrutina(MonoBehaviour dueño, IEnumerator rutina)
        {
            var corrutina = new Coroutine { dueño = dueño, rutina = rutina };
            corrutinas.Add(corrutina);
            Avanzar(corrutina);
            return corrutina;
        }

        // Runs to the next yield: null waits a frame, WaitForSeconds that much game time.
        static void Avanzar(Coroutine corrutina)
        {
            try
            {
                corrutina.terminada |= !corrutina.rutina.MoveNext();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"{corrutina.dueño.GetType().Name} (corrutina): {e.Message}");
                corrutina.terminada = true;
            }
            corrutina.cuadro = cuadro;
            // Any other yielded value, such as a nested coroutine, waits just one frame here;
            // Unity waits for a nested coroutine to finish.
            corrutina.hora = corrutina.rutina.Current is WaitForSeconds espera ? Time.tiempo + espera.segundos : -1;
        }

        // Rigidbodies move; overlapping boxes, one at least a trigger, get Enter, Stay and Exit.
        static void Fisica()
        {
            foreach (Rigidbody cuerpo in Object.FindObjectsOfType<Rigidbody>())
            {
                cuerpo.transform.position += cuerpo.velocity * Time.deltaTime;
                cuerpo.transform.Rotate(cuerpo.giro.x * Time.deltaTime, cuerpo.giro.y * Time.deltaTime, cuerpo.giro.z * Time.deltaTime);
            }
            Collider[] cajas = Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToArray();
            var ahora = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cajas.Length; i++)
            {
                for (int j = i + 1; j < cajas.Length; j++)
                {
                    Collider a = cajas[i], b = cajas[j];
                    // No Rigidbody is needed here, while Unity sends trigger messages only when
                    // one of the two objects has a Rigidbody.
                    if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && a.bounds.Solapa(b.bounds))
                        ahora.Add((a, b));
                }
            }
            foreach (var (a, b) in ahora)
            {
                string mensaje = contactos.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                Enviar(a.gameObject, mensaje, b);
                Enviar(b.gameObject, mensaje, a);
            }
            foreach (var (a, b) in contactos)
            {
                if (!ahora.Contains((a, b)) && !a.destruido && !b.destruido)
                {
                    Enviar(a.gameObject, "OnTriggerExit", b);
                    Enviar(b.gameObject, "OnTriggerExit", a);
                }
            }
            contactos = ahora;
        }
    }

    public static class Time
    {
        internal static double tiempo;

        public static float timeScale = 1;

        public static float deltaTime { get; internal set; }

        public static float time => (float)tiempo;
    }

    public static class Input
    {
        internal static string tecla;
        internal static bool clic;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(string nombre) => tecla == nombre;

        /// <summary>
        /// Only the left button, 0, can ever be down in this stub, while Unity also reports buttons
        /// 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int boton) => boton == 0 && clic;
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour dueño;
        internal IEnumerator rutina;
        internal bool terminada;
        internal int cuadro;
        internal double hora;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float segundos;

        public WaitForSeconds(float segundos) => this.segundos = segundos;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    /// <summary>LoadScene takes effect at the end of the frame.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string nombre) => Motor.pendiente = nombre;

        public static Scene GetActiveScene() => Motor.activa;
    }
}
