// Stand-in for Unity (not the engine): the frame loop, scenes, coroutines, cloning and touches.
// The player builds the scenes (constructor) and calls Fotograma once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Motor
    {
        public static List<GameObject> objetos = new List<GameObject>();
        internal static List<GameObject> porDestruir = new List<GameObject>();
        static List<Rutina> rutinas = new List<Rutina>();
        public static Action<string> constructor;
        public static string escena;
        internal static string escenaPendiente;
        internal static AsyncOperation operacion;
        public static float tiempo;
        public static bool terminado;
        static MonoBehaviour tocado;
        static bool dedoAntes;
        static int fotogramas;

        class Rutina
        {
            public MonoBehaviour dueno;
            public IEnumerator pasos;
            public float hasta;
            public int fotograma;
        }

        public static void Reiniciar()
        {
            objetos.Clear();
            porDestruir.Clear();
            rutinas.Clear();
            escena = escenaPendiente = null;
            operacion = null;
            tiempo = 0;
            terminado = false;
            tocado = null;
            dedoAntes = Input.dedoAbajo = Input.teclaAtras = false;
        }

        // The current scene's objects go, kept ones stay, and the builder creates the new scene.
        public static void CargarEscena(string nombre)
        {
            foreach (GameObject objeto in objetos.ToArray())
                if (!objeto.conservado)
                    Quitar(objeto);
            tocado = null;
            escena = nombre;
            Console.WriteLine("scene " + nombre);
            int desde = objetos.Count;
            constructor(nombre);
            foreach (GameObject objeto in objetos.GetRange(desde, objetos.Count - desde))
                Despertar(objeto);
        }

        public static void Fotograma()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject objeto in objetos.ToArray())
                foreach (Component componente in objeto.componentes)
                    if (componente is MonoBehaviour script)
                        scripts.Add(script);

            foreach (MonoBehaviour script in scripts)
            {
                if (!script.gameObject.activeInHierarchy)
                    continue;
                Despertar(script.gameObject);
                if (!script.iniciado)
                {
                    script.iniciado = true;
                    Llamar(script, "Start");
                }
            }

            // Touches go to the newest object that takes them (the card under the finger).
            if (Input.dedoAbajo && !dedoAntes)
            {
                tocado = null;
                // Unity sends OnMouseDown only to a script whose object's collider is under the
                // pointer; here the finger position is ignored and the last active script in
                // object order that defines OnMouseDown takes the touch.
                foreach (GameObject objeto in objetos)
                    foreach (Component componente in objeto.componentes)
                        if (componente is MonoBehaviour script && objeto.activeInHierarchy && Metodo(script, "OnMouseDown") != null)
                            tocado = script;
                Llamar(tocado, "OnMouseDown");
            }
            if (tocado != null && tocado.gameObject.destruido)
                tocado = null;
            if (Input.dedoAbajo)
                Llamar(tocado, "OnMouseDrag");
            else if (dedoAntes)
            {
                Llamar(tocado, "OnMouseUp");
                tocado = null;
            }
            dedoAntes = Input.dedoAbajo;

            foreach (MonoBehaviour script in scripts)
                if (script.iniciado && script.gameObject.activeInHierarchy)
                    Llamar(script, "Update");

            tiempo += Time.deltaTime;
            fotogramas++;
            foreach (Rutina rutina in rutinas.ToArray())
            {
                // Unity stops an object's coroutines when it is deactivated; here one ends only
                // when its owner is destroyed or its steps run out, so it keeps stepping while the
                // owner is inactive.
                if (rutina.dueno.gameObject.destruido)
                    rutinas.Remove(rutina);
                else if (tiempo >= rutina.hasta && fotogramas > rutina.fotograma)
                    Avanzar(rutina);
            }

            // The end of the frame: destroyed objects go, then a scene loads.
            foreach (GameObject objeto in porDestruir)
                Quitar(objeto);
            porDestruir.Clear();
            Input.teclaAtras = false;
            if (operacion != null)
            {
                // Unity's progress follows real loading; here it rises a fixed 0.3 at the end of
                // each frame, giving 0.3, 0.6 and 0.9, and at the next frame end isDone turns true
                // and the scene loads in that same frame.
                if (operacion.progress >= 0.9f)
                {
                    operacion.isDone = true;
                    escenaPendiente = operacion.escena;
                    operacion = null;
                }
                else
                    operacion.progress = Math.Min(operacion.progress + 0.3f, 0.9f);
            }
            if (escenaPendiente != null)
            {
                string nombre = escenaPendiente;
                escenaPendiente = null;
                CargarEscena(nombre);
            }
        }

        internal static void EmpezarRutina(MonoBehaviour dueno, IEnumerator pasos)
        {
            Rutina rutina = new Rutina { dueno = dueno, pasos = pasos };
            rutinas.Add(rutina);
            Avanzar(rutina);
        }

        static void Avanzar(Rutina rutina)
        {
            if (!rutina.pasos.MoveNext())
                rutinas.Remove(rutina);
            else
            {
                rutina.hasta = tiempo + (rutina.pasos.Current is WaitForSeconds espera ? espera.segundos : 0);
                rutina.fotograma = fotogramas;
            }
        }

        // Clones the object, its children and components; references to the original or its
        // children point at the clone's own.
        internal static GameObject Clonar(GameObject original, Vector3 posicion, Quaternion rotacion)
        {
            Dictionary<object, object> mapa = new Dictionary<object, object>();
            int desde = objetos.Count;
            GameObject clon = CopiarArbol(original, null, mapa);
            foreach (KeyValuePair<object, object> par in mapa)
                if (par.Key is Component componente && !(componente is Transform))
                    for (Type tipo = componente.GetType(); tipo != typeof(MonoBehaviour) && tipo != typeof(Behaviour) && tipo != typeof(Component); tipo = tipo.BaseType)
                        foreach (FieldInfo campo in tipo.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            object valor = campo.GetValue(componente);
                            if (valor is Object && mapa.ContainsKey(valor))
                                valor = mapa[valor];
                            campo.SetValue(par.Value, valor);
                        }
            clon.transform.position = posicion;
            clon.transform.rotation = rotacion;
            foreach (GameObject objeto in objetos.GetRange(desde, objetos.Count - desde))
                Despertar(objeto);
            return clon;
        }

        static GameObject CopiarArbol(GameObject original, Transform padre, Dictionary<object, object> mapa)
        {
            GameObject copia = new GameObject(original.name, original.transform.GetType());
            copia.activo = original.activo;
            copia.transform.position = original.transform.position;
            copia.transform.localScale = original.transform.localScale;
            copia.transform.rotation = original.transform.rotation;
            copia.transform.parent = padre;
            mapa[original] = copia;
            mapa[original.transform] = copia.transform;
            foreach (Component componente in original.componentes)
                if (!(componente is Transform))
                    mapa[componente] = copia.AddComponent(componente.GetType());
            foreach (Transform hijo in original.transform.hijos)
                CopiarArbol(hijo.gameObject, copia.transform, mapa);
            return copia;
        }

        // Awake runs once, for objects active in the hierarchy.
        static void Despertar(GameObject objeto)
        {
            if (!objeto.activeInHierarchy)
                return;
            foreach (Component componente in objeto.componentes.ToArray())
                if (componente is MonoBehaviour script && !script.despierto)
                {
                    script.despierto = true;
                    Llamar(script, "Awake");
                }
        }

        static void Quitar(GameObject objeto)
        {
            objeto.destruido = true;
            objetos.Remove(objeto);
            foreach (Transform hijo in objeto.transform.hijos.ToArray())
                Quitar(hijo.gameObject);
        }

        static MethodInfo Metodo(MonoBehaviour script, string nombre)
        {
            return script.GetType().GetMethod(nombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
        }

        // Unity calls these methods by name, private or not.
        static void Llamar(MonoBehaviour script, string nombre)
        {
            if (script != null && !script.gameObject.destruido)
                Metodo(script, nombre)?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class AsyncOperation
    {
        internal string escena;
        public float progress;
        public bool isDone;
    }
}

namespace UnityEngine.SceneManagement
{
    // Scenes load at the end of the frame.
    public static class SceneManager
    {
        public static void LoadScene(string nombre)
        {
            Motor.escenaPendiente = nombre;
        }

        public static AsyncOperation LoadSceneAsync(string nombre)
        {
            Motor.operacion = new AsyncOperation { escena = nombre };
            return Motor.operacion;
        }
    }
}
