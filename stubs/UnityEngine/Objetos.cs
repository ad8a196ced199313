// Stand-in for Unity (not the engine): objects, components and the hierarchy, with only the
// members that the game, the player and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Unity also accepts a component here and keeps its object; this stub casts to GameObject,
        /// so a component argument throws InvalidCastException. Destroy below has the same cast,
        /// where Unity would remove just the component.
        /// </summary>
        public static void DontDestroyOnLoad(Object objeto)
        {
            ((GameObject)objeto).conservado = true;
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object objeto)
        {
            Motor.porDestruir.Add((GameObject)objeto);
        }

        public static GameObject Instantiate(GameObject original, Vector3 posicion, Quaternion rotacion)
        {
            return Motor.Clonar(original, posicion, rotacion);
        }
    }

    public class GameObject : Object
    {
        internal List<Component> componentes = new List<Component>();
        internal bool activo = true, conservado, destruido;
        public Transform transform { get; private set; }

        public GameObject(string nombre, params Type[] tipos)
        {
            name = nombre;
            transform = new Transform();
            foreach (Type tipo in tipos)
            {
                if (tipo == typeof(RectTransform))
                    transform = new RectTransform();
                else
                    AddComponent(tipo);
            }
            transform.gameObject = this;
            componentes.Insert(0, transform);
            Motor.objetos.Add(this);
        }

        public bool activeInHierarchy => !destruido && activo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool valor)
        {
            // Only the flag changes: Unity runs OnEnable or OnDisable at once, and Awake on first
            // activation, while here Awake waits until Motor.Fotograma next reaches the object.
            activo = valor;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type tipo)
        {
            foreach (Component componente in componentes)
                if (tipo.IsInstanceOfType(componente))
                    return componente;
            return null;
        }

        public Component AddComponent(Type tipo)
        {
            Component componente = (Component)Activator.CreateInstance(tipo, true);
            componente.gameObject = this;
            componentes.Add(componente);
            return componente;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        // Finds only objects active in the hierarchy.
        public static GameObject Find(string nombre)
        {
            foreach (GameObject objeto in Motor.objetos)
                if (objeto.name == nombre && objeto.activeInHierarchy)
                    return objeto;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool despierto, iniciado;

        public Coroutine StartCoroutine(IEnumerator rutina)
        {
            Motor.EmpezarRutina(this, rutina);
            return new Coroutine();
        }
    }

    public class Coroutine
    {
    }

    public class WaitForSeconds
    {
        internal float segundos;

        public WaitForSeconds(float segundos)
        {
            this.segundos = segundos;
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain world position: moving a parent here does not move its children, as it would in
        /// Unity.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;
        internal List<Transform> hijos = new List<Transform>();
        Transform padre;

        public Transform parent
        {
            get { return padre; }
            set
            {
                padre?.hijos.Remove(this);
                padre = value;
                padre?.hijos.Add(this);
            }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    // A blank placeholder with a name.
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
        public float length;
    }

    // Plays from Play until Stop or until the clip's length has passed.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        bool sonando;
        float inicio;

        public bool isPlaying => sonando && clip != null && Motor.tiempo - inicio < clip.length;

        public void Play()
        {
            sonando = true;
            inicio = Motor.tiempo;
            Console.WriteLine("play " + clip?.name);
        }

        public void Stop()
        {
            sonando = false;
            Console.WriteLine("stop " + clip?.name);
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public class TextAsset : Object
    {
        public string text;
    }
}

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float value;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text = "";
        public float fontSize;
    }
}
