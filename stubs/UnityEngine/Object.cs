// Stand-in for the Unity engine (not Unity itself): objects, components and the transform
// hierarchy, with only the members that the scripts in src/ and the start in Juego/ use.
using System.Collections.Generic;

namespace UnityEngine
{
    [System.Flags]
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8 }

    public class Object
    {
        public string name;
        public HideFlags hideFlags;
        internal bool destruido;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNulo = (object)a == null || a.destruido;
            bool bNulo = (object)b == null || b.destruido;
            return aNulo || bNulo ? aNulo && bNulo : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return base.Equals(o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>Copies the object, its components with their field values and its children into the scene.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clon = Clonar(original, null);
            clon.name = original.name + "(Clone)";
            clon.transform.position = position;
            Motor.Escribir("crea " + clon.name + " en " + position);
            Motor.Despertar(clon);
            return clon;
        }

        static GameObject Clonar(GameObject original, Transform padre)
        {
            GameObject go = new GameObject(original.name) { tag = original.tag, activo = original.activo };
            foreach (Component c in original.componentes)
            {
                Component copia = (Component)c.MemberwiseClone();
                copia.gameObject = go;
                copia.AlClonar();
                go.componentes.Add(copia);
            }
            go.transform.localScale = original.transform.localScale;
            go.transform.parent = padre;
            go.transform.position = original.transform.position;
            foreach (Transform hijo in original.transform.hijos)
                Clonar(hijo.gameObject, go.transform);
            return go;
        }

        /// <summary>
        /// Unity defers destruction to the end of the frame, while this stub destroys the object at
        /// once.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                Motor.Escribir("destruye " + go.name);
                go.transform.parent = null;
                go.Destruir();
            }
            else if (obj is Component c)
            {
                c.destruido = true;
                c.gameObject.componentes.Remove(c);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }

        // A clone must not share the original's mutable state.
        internal virtual void AlClonar() { }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool despierto;
        internal bool iniciado;

        /// <summary>Calls the named method after that many seconds, unless this object is destroyed first.</summary>
        public void Invoke(string methodName, float time)
        {
            Motor.Invocar(this, methodName, time);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal bool activo = true;
        internal List<Component> componentes = new List<Component>();

        /// <summary>
        /// Unlike Unity, the Transform made here is not put in the component list, so
        /// GetComponent&lt;Transform&gt;() gives null unless another Transform was added.
        /// </summary>
        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Motor.objetos.Add(this);
        }

        public bool activeSelf { get { return activo; } }
        internal bool activoEnJerarquia { get { return activo && (transform.parent == null || transform.parent.gameObject.activoEnJerarquia); } }

        /// <summary>
        /// Only the flag changes here, while Unity also calls OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activo != value)
                Motor.Escribir((value ? "muestra " : "oculta ") + name);
            activo = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            componentes.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in componentes)
                if (c is T t) return t;
            return null;
        }

        /// <summary>
        /// Inactive children are searched too, whereas Unity's overload without arguments skips
        /// inactive objects.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            T propio = GetComponent<T>();
            if (propio != null) return propio;
            foreach (Transform hijo in transform.hijos)
            {
                T t = hijo.gameObject.GetComponentInChildren<T>();
                if (t != null) return t;
            }
            return null;
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        /// <summary>The first object of the loaded scene with that name, active or not (prefabs are not in it).</summary>
        public static GameObject Find(string name)
        {
            return Motor.objetos.Find(o => o.name == name);
        }

        internal void Destruir()
        {
            foreach (Transform hijo in transform.hijos.ToArray())
                hijo.gameObject.Destruir();
            foreach (Component c in componentes.ToArray())
                if (c is MonoBehaviour s && s.despierto) Motor.Llamar(s, "OnDestroy");
            destruido = true;
            foreach (Component c in componentes) c.destruido = true;
            Motor.objetos.Remove(this);
        }
    }

    public class Transform : Component
    {
        Vector3 local;
        Transform padre;
        internal List<Transform> hijos = new List<Transform>();
        public Vector3 localScale = Vector3.one;

        /// <summary>World position: a child keeps its offset from its parent and moves with it.</summary>
        public Vector3 position
        {
            get { return padre == null ? local : padre.position + local; }
            set { local = padre == null ? value : value - padre.position; }
        }

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get { return padre; }
            set
            {
                Vector3 mundo = position;
                if (padre != null) padre.hijos.Remove(this);
                padre = value;
                if (padre != null) padre.hijos.Add(this);
                position = mundo;
            }
        }
    }

    public class RectTransform : Transform { }
}
