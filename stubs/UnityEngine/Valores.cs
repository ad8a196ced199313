// Stand-in for Unity (not the engine): plain values and the static services that the game calls.
using System;
using System.IO;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }

        public static Vector3 MoveTowards(Vector3 actual, Vector3 objetivo, float paso)
        {
            float distancia = Distance(actual, objetivo);
            if (distancia <= paso || distancia == 0)
                return objetivo;
            float f = paso / distancia;
            return new Vector3(actual.x + (objetivo.x - actual.x) * f, actual.y + (objetivo.y - actual.y) * f, actual.z + (objetivo.z - actual.z) * f);
        }

        public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
    }

    // Keeps the angles only.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => new Quaternion();

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }

    public static class Mathf
    {
        public static float Clamp01(float valor) => valor < 0 ? 0 : valor > 1 ? 1 : valor;
    }

    public static class Random
    {
        static System.Random generador = new System.Random();

        // The upper bound is excluded.
        public static int Range(int minimo, int maximo) => generador.Next(minimo, maximo);
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at one sixtieth of a second in this stub, unlike Unity, where deltaTime is the
        /// real duration of the last frame. Here 60 frames always count as one second.
        /// </summary>
        public static float deltaTime => 1f / 60f;
    }

    // Set by the player.
    public static class Screen
    {
        /// <summary>
        /// These are plain settable fields in this stub, unlike Unity, where Screen.width and
        /// height are read-only and report the real display.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        // Set by the player: the finger on the screen, and the back key for the next frame.
        public static bool dedoAbajo;
        public static bool teclaAtras;

        public static bool GetKeyDown(KeyCode tecla) => tecla == KeyCode.Escape && teclaAtras;
    }

    public static class Application
    {
        public static string persistentDataPath = ".";

        public static void Quit()
        {
            Motor.terminado = true;
            Console.WriteLine("quit");
        }

        public static void OpenURL(string direccion)
        {
            Console.WriteLine("open " + direccion);
        }
    }

    public static class Debug
    {
        public static void Log(object mensaje)
        {
            // Writes to standard error in this stub, whereas Unity sends the message to its own
            // console and log.
            Console.Error.WriteLine(mensaje);
        }
    }

    // Reads Resources/NAME.txt beside the program.
    public static class Resources
    {
        public static T Load<T>(string nombre) where T : Object
        {
            string ruta = Path.Combine(AppContext.BaseDirectory, "Resources", nombre + ".txt");
            if (typeof(T) != typeof(TextAsset) || !File.Exists(ruta))
                return null;
            return new TextAsset { name = nombre, text = File.ReadAllText(ruta) } as T;
        }
    }
}
