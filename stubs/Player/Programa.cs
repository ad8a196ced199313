// Stand-in for the Unity player (not Unity): starts the game, runs its frames and takes typed
// commands (press, drag, release, back, wait, show, quit).
using System;
using System.Globalization;
using System.IO;
using TMPro;
using UnityEngine;

public static class Programa
{
    public static void Main(string[] args)
    {
        Application.persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "headmaster");
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--pantalla")
            {
                string[] medidas = args[i + 1].Split('x');
                Screen.width = int.Parse(medidas[0]);
                Screen.height = int.Parse(medidas[1]);
            }
            else if (args[i] == "--datos")
                Application.persistentDataPath = args[i + 1];
        }
        Directory.CreateDirectory(Application.persistentDataPath);
        Arrancar();
        Fotogramas(60);
        string linea;
        while (!Motor.terminado && (linea = Console.ReadLine()) != null)
            Ejecutar(linea);
    }

    public static void Arrancar()
    {
        Motor.Reiniciar();
        Motor.constructor = Escenas.Construir;
        Motor.CargarEscena("Start");
    }

    // After each command, one second of frames runs.
    public static void Ejecutar(string linea)
    {
        string[] partes = linea.Trim().Split(' ', 2);
        float segundos = 1;
        switch (partes[0])
        {
            case "press":
                Boton boton = GameObject.Find(partes[1])?.GetComponent<Boton>();
                if (boton == null)
                    Console.WriteLine("no active button " + partes[1]);
                else
                    boton.alPulsar();
                break;
            case "drag":
                if (!Input.dedoAbajo)
                {
                    Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
                    Input.dedoAbajo = true;
                    Fotogramas(1);
                }
                Input.mousePosition = new Vector3(float.Parse(partes[1], CultureInfo.InvariantCulture), Screen.height / 2f, 0);
                break;
            case "release":
                Input.dedoAbajo = false;
                break;
            case "back":
                Input.teclaAtras = true;
                break;
            case "wait":
                segundos = float.Parse(partes[1], CultureInfo.InvariantCulture);
                break;
            case "show":
                Mostrar();
                break;
            case "quit":
                Motor.terminado = true;
                return;
            default:
                Console.WriteLine("unknown command " + linea);
                return;
        }
        Fotogramas((int)(segundos * 60));
    }

    public static void Fotogramas(int cuantos)
    {
        for (int i = 0; i < cuantos && !Motor.terminado; i++)
            Motor.Fotograma();
    }

    // What a player sees: texts, pictures (with their positions) and buttons.
    static void Mostrar()
    {
        Console.WriteLine("[" + Motor.escena + "]");
        foreach (GameObject objeto in Motor.objetos)
        {
            TextMeshProUGUI texto = objeto.GetComponent<TextMeshProUGUI>();
            SpriteRenderer imagen = objeto.GetComponent<SpriteRenderer>();
            if (!objeto.activeInHierarchy || (texto == null && imagen == null))
                continue;
            string linea = "  " + objeto.name;
            if (texto != null && texto.text != "")
                linea += " \"" + texto.text + "\"";
            if (imagen != null)
                linea += " [" + imagen.sprite?.name + "] at " + objeto.transform.position;
            if (objeto.GetComponent<Boton>() != null)
                linea += " (button)";
            Console.WriteLine(linea);
        }
    }
}
