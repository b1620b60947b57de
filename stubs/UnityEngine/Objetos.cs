// Stand-in for the Unity engine: objects, components and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object. A destroyed object tests false and equals null.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destruido;

        public static void Destroy(Object obj)
        {
            Motor.Destruir(obj);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copia = Motor.Clonar(original);
            copia.transform.position = position;
            copia.transform.rotation = rotation;
            return copia;
        }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copia = Motor.Clonar(original);
            copia.transform.Pendurar(parent);
            return copia;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNulo = (object)a == null || a.destruido;
            bool bNulo = (object)b == null || b.destruido;
            if (aNulo || bNulo)
                return aNulo == bNulo;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object obj)
        {
            return obj != null;
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class ScriptableObject : Object
    {
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool ativo = true;
        internal readonly List<Component> componentes = new List<Component>();

        public Transform transform { get; }

        /// <summary>
        /// A new object belongs to the open scene, as a root, until it is given a parent.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Ligar(transform);
            Motor.raizes.Add(this);
        }

        public bool activeInHierarchy => ativo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            ativo = value;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in componentes)
            {
                if (c is T t)
                    return t;
            }
            return default;
        }

        public Component GetComponent(Type type)
        {
            return componentes.Find(type.IsInstanceOfType);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)Ligar((T)Activator.CreateInstance(typeof(T)));
        }

        internal Component Ligar(Component c)
        {
            c.gameObject = this;
            componentes.Add(c);
            return c;
        }

        /// <summary>
        /// The first active object of the scene with this name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Motor.Objetos())
            {
                if (go.name == name && go.activeInHierarchy)
                    return go;
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool acordado;
        internal bool iniciado;

        /// <summary>
        /// Runs the routine at once up to its first yield; the engine resumes it after that.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Motor.IniciarRotina(this, routine);
        }

        public void Invoke(string methodName, float time)
        {
            Motor.Agendar(this, methodName, time);
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Position and rotation relative to the parent; scale is not kept.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        Transform pai;
        internal readonly List<Transform> filhos = new List<Transform>();

        /// <summary>
        /// Setting the parent keeps the world position and rotation, as Unity does.
        /// </summary>
        public Transform parent
        {
            get => pai;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                Pendurar(value);
                position = p;
                rotation = r;
            }
        }

        /// <summary>
        /// Changes the parent and keeps the local position.
        /// </summary>
        internal void Pendurar(Transform novoPai)
        {
            if (pai != null)
                pai.filhos.Remove(this);
            else
                Motor.raizes.Remove(gameObject);
            pai = novoPai;
            if (pai != null)
                pai.filhos.Add(this);
            else
                Motor.raizes.Add(gameObject);
        }

        public Vector3 position
        {
            get => pai == null ? localPosition : pai.position + pai.rotation * localPosition;
            set => localPosition = pai == null ? value : Quaternion.Inversa(pai.rotation) * (value - pai.position);
        }

        public Quaternion rotation
        {
            get => pai == null ? localRotation : pai.rotation * localRotation;
            set => localRotation = pai == null ? value : Quaternion.Inversa(pai.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.Angulos();
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        public Vector3 right => rotation * new Vector3(1, 0, 0);

        internal Vector3 up => rotation * Vector3.up;

        public void LookAt(Vector3 worldPosition)
        {
            rotation = Quaternion.OlharPara(worldPosition - position);
        }
    }
}
