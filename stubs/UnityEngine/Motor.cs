// Stand-in for the Unity engine's loop (not Unity itself): scenes, frames, input, invokes and the
// contacts that the host reports, for the start in Juego/ and the tests. It stands in for the
// renderer and the speakers by printing a line for what a player would see or hear.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace UnityEngine
{
    public static class Motor
    {
        public static TextWriter log = Console.Out;
        public static bool salir;
        public static string escena;
        internal static List<GameObject> objetos = new List<GameObject>();
        static readonly List<KeyValuePair<string, Action>> escenas = new List<KeyValuePair<string, Action>>();
        static readonly List<(MonoBehaviour script, string metodo, long fin)> invocaciones = new List<(MonoBehaviour, string, long)>();
        internal static int? pendiente;
        static long reloj;
        static bool construyendo;

        /// <summary>Registers a scene in build order: a piece of code that builds its objects.</summary>
        public static void Registrar(string nombre, Action construir)
        {
            escenas.RemoveAll(e => e.Key == nombre);
            escenas.Add(new KeyValuePair<string, Action>(nombre, construir));
        }

        internal static int Indice(string nombre) { return escenas.FindIndex(e => e.Key == nombre); }

        /// <summary>Starts anew: no input, no joystick, no quit asked, and scene 0 loaded.</summary>
        public static void Arrancar()
        {
            salir = false;
            reloj = 0;
            Input.mando = false;
            Input.Fijar(new Dictionary<string, float>());
            Input.Fijar(new Dictionary<string, float>());
            Cargar(0);
        }

        /// <summary>Destroys the loaded scene's objects, builds the scene and wakes its active scripts.</summary>
        public static void Cargar(int indice)
        {
            foreach (GameObject o in objetos.ToArray()) o.Destruir();
            invocaciones.Clear();
            pendiente = null;
            escena = escenas[indice].Key;
            log.WriteLine("escena " + escena);
            construyendo = true;
            escenas[indice].Value();
            construyendo = false;
            foreach (GameObject o in objetos.ToArray())
                if (o.transform.parent == null) Despertar(o);
        }

        /// <summary>Takes a scene object out of the scene: a prefab, never updated nor found.</summary>
        public static GameObject Prefab(GameObject o)
        {
            objetos.Remove(o);
            foreach (Transform hijo in o.transform.hijos) Prefab(hijo.gameObject);
            return o;
        }

        /// <summary>One frame of 0.02 s: FixedUpdate, the physics step, Update, the invokes due, then a scene load asked.</summary>
        public static void Fotograma(Dictionary<string, float> pulsados)
        {
            Input.Fijar(pulsados);
            reloj += 20;
            foreach (MonoBehaviour s in Activos<MonoBehaviour>())
            {
                Despierta(s);
                if (!s.iniciado)
                {
                    s.iniciado = true;
                    Llamar(s, "Start");
                }
            }
            foreach (MonoBehaviour s in Activos<MonoBehaviour>()) Llamar(s, "FixedUpdate");
            foreach (Rigidbody2D rb in Activos<Rigidbody2D>())
                rb.transform.position += new Vector3(rb.velocity.x, rb.velocity.y) * Time.fixedDeltaTime;
            foreach (MonoBehaviour s in Activos<MonoBehaviour>()) Llamar(s, "Update");
            foreach (var i in invocaciones.ToArray())
            {
                if (i.fin > reloj) continue;
                invocaciones.Remove(i);
                Llamar(i.script, i.metodo);
            }
            if (pendiente != null) Cargar(pendiente.Value);
        }

        public static void Choca(GameObject a, GameObject b) { Contacto(a, b, "OnCollisionEnter2D"); }
        public static void Separa(GameObject a, GameObject b) { Contacto(a, b, "OnCollisionExit2D"); }
        public static void Entra(GameObject a, GameObject b) { Contacto(a, b, "OnTriggerEnter2D"); }

        // Delivered to the scripts of both objects, and only between two objects with a Collider2D.
        static void Contacto(GameObject a, GameObject b, string mensaje)
        {
            if (a.GetComponent<Collider2D>() == null || b.GetComponent<Collider2D>() == null) return;
            Enviar(a, b, mensaje);
            Enviar(b, a, mensaje);
        }

        static void Enviar(GameObject a, GameObject otro, string mensaje)
        {
            if (!a.activoEnJerarquia) return;
            object dato = mensaje == "OnTriggerEnter2D" ? otro.GetComponent<Collider2D>() : (object)new Collision2D(otro);
            foreach (Component c in a.componentes.ToArray())
                if (c is MonoBehaviour s) Llamar(s, mensaje, dato);
        }

        internal static void Invocar(MonoBehaviour s, string metodo, float segundos)
        {
            invocaciones.Add((s, metodo, reloj + (long)Math.Round(segundos * 1000)));
        }

        internal static void Despertar(GameObject o)
        {
            if (!o.activo) return;
            foreach (Component c in o.componentes.ToArray())
                if (c is MonoBehaviour s) Despierta(s);
            foreach (Transform hijo in o.transform.hijos.ToArray()) Despertar(hijo.gameObject);
        }

        static void Despierta(MonoBehaviour s)
        {
            if (s.despierto) return;
            s.despierto = true;
            Llamar(s, "Awake");
        }

        static List<T> Activos<T>() where T : Component
        {
            List<T> lista = new List<T>();
            foreach (GameObject o in objetos)
                if (o.activoEnJerarquia)
                    foreach (Component c in o.componentes)
                        if (c is T t) lista.Add(t);
            return lista;
        }

        // Calls a script's message method, private ones too, as Unity does; not on a destroyed script.
        internal static void Llamar(MonoBehaviour s, string metodo, object dato = null)
        {
            if (s == null) return;
            MethodInfo m = s.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
                m.Invoke(s, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { dato }, null);
        }

        internal static void Escribir(string texto)
        {
            if (!construyendo) log.WriteLine(texto);
        }
    }

    public enum KeyCode { A, D, Space, Escape, LeftArrow, RightArrow }

    /// <summary>Fed by the host each frame with the names held and the axes' values.</summary>
    public static class Input
    {
        static Dictionary<string, float> actuales = new Dictionary<string, float>();
        static Dictionary<string, float> anteriores = new Dictionary<string, float>();
        public static bool mando;

        internal static void Fijar(Dictionary<string, float> pulsados)
        {
            anteriores = actuales;
            actuales = new Dictionary<string, float>(pulsados);
        }

        // An axis counts as a held button while it is not 0; a name is down only in its first frame held.
        public static bool GetButton(string buttonName) { return GetAxis(buttonName) != 0; }
        public static bool GetButtonDown(string buttonName) { return GetButton(buttonName) && !(anteriores.TryGetValue(buttonName, out float v) && v != 0); }
        public static bool GetKey(KeyCode key) { return GetButton(key.ToString()); }
        public static bool GetKeyDown(KeyCode key) { return GetButtonDown(key.ToString()); }
        public static float GetAxis(string axisName) { return actuales.TryGetValue(axisName, out float v) ? v : 0; }
        public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
        public static string[] GetJoystickNames() { return mando ? new[] { "Mando" } : new string[0]; }
    }

    public static class Time
    {
        public static float deltaTime { get { return 0.02f; } }
        public static float fixedDeltaTime { get { return 0.02f; } }
    }

    public static class Application
    {
        public static void Quit()
        {
            Motor.salir = true;
            Motor.Escribir("salir");
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>A load asked during a frame happens at its end.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Motor.pendiente = Motor.Indice(sceneName); }
        public static void LoadScene(int sceneBuildIndex) { Motor.pendiente = sceneBuildIndex; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> acciones = new List<UnityAction>();

        public void AddListener(UnityAction call) { acciones.Add(call); }
        public void RemoveListener(UnityAction call) { acciones.Remove(call); }
        public void Invoke() { foreach (UnityAction a in acciones.ToArray()) a(); }
    }
}
