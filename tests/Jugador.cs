using System;
using System.IO;
using System.Reflection;
using TMPro;
using UnityEngine;

// Drives the player's scenes as a person would, and reads what they show.
static class Jugador
{
    public static string carpeta;

    public static void Empezar(string datos = null)
    {
        carpeta = datos ?? Directory.CreateTempSubdirectory().FullName;
        Application.persistentDataPath = carpeta;
        Screen.width = 1080;
        Screen.height = 1920;
        Programa.Arrancar();
    }

    // A first start up to the main menu in the given language.
    public static void EnMenu(int idioma)
    {
        Empezar();
        Ordenes("wait 0.2", idioma == 1 ? "press bIngles" : "press bEspanol");
    }

    // A reign on the table: the main menu's play button with the tutorial already seen.
    public static ControladorJuego EnJuego(int idioma = 1)
    {
        EnMenu(idioma);
        Datos.tutorialVisto = 1;
        Ordenes("press boton1");
        return GameObject.Find("ControladorDeJuego").GetComponent<ControladorJuego>();
    }

    public static void Ordenes(params string[] lineas)
    {
        foreach (string linea in lineas)
            Programa.Ejecutar(linea);
    }

    public static string Salida(Action accion)
    {
        TextWriter antes = Console.Out;
        StringWriter salida = new StringWriter();
        Console.SetOut(salida);
        try { accion(); }
        finally { Console.SetOut(antes); }
        return salida.ToString();
    }

    public static GameData Datos => GameObject.Find("ControladorDeDatos").GetComponent<GameData>();

    public static string Texto(string nombre) => GameObject.Find(nombre).GetComponent<TextMeshProUGUI>().text;

    public static bool Activo(string nombre) => GameObject.Find(nombre) != null;

    public static T Campo<T>(object objeto, string nombre) => (T)Buscar(objeto, nombre).GetValue(objeto);

    public static void Poner(object objeto, string nombre, object valor) => Buscar(objeto, nombre).SetValue(objeto, valor);

    static FieldInfo Buscar(object objeto, string nombre) => objeto.GetType().GetField(nombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

    public static int[] Cola(ControladorJuego juego) => Campo<int[]>(juego, "proximasCartas");

    public static void Deslizar(bool si) => Ordenes(si ? "drag 1000" : "drag 100", "release");

    // Puts a card on the table as the next one of the queue, and answers it with a swipe.
    public static void Responder(ControladorJuego juego, int carta, bool si)
    {
        Cola(juego)[1] = carta;
        Ordenes("press nuevaCarta");
        Deslizar(si);
    }

    // An ordinary random card whose numbers (castillo, profesores, alumnos, dinero; yes then no)
    // fit the condition.
    public static int BuscarCarta(Func<int[], bool> condicion)
    {
        for (int i = 101; i < 388; i++)
        {
            int[] valores = new int[8];
            for (int j = 0; j < 8; j++)
                valores[j] = int.Parse(Datos.cartas[i, 4 + j]);
            if (condicion(valores))
                return i;
        }
        throw new InvalidOperationException("no card fits");
    }
}
