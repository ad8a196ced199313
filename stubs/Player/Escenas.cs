// Stand-in for the Unity player (not Unity): builds each scene in code, as its scene file would
// hold it. Art is a blank Sprite named after its field or object, audio a blank AudioClip.
using System;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// A button: pressing it calls its handler, as the scene's OnClick does.
public class Boton : MonoBehaviour
{
    public Action alPulsar;
}

public static class Escenas
{
    static Dictionary<string, GameObject> creados;

    public static void Construir(string nombre)
    {
        creados = new Dictionary<string, GameObject>();
        ButtonScript botones = nombre == "Start" ? null : Script<ButtonScript>("Botones");
        switch (nombre)
        {
            case "Start":
                Script<GameData>("ControladorDeDatos");
                UnityEngine.Object.DontDestroyOnLoad(Script<Idiomas>("ControladorDeIdiomas").gameObject);
                Script<Musica>("Musica", typeof(AudioSource));
                Script<Actualizaciones>("Actualizaciones");
                GameObject carga = Objeto("loadingScreen", null, false);
                Texto("progressText", "", carga);
                Objeto("slider", carga, true, typeof(RectTransform), typeof(Slider));
                Script<ControladorStart>("ControladorStart");
                break;
            case "InicioIdiomas":
                Boton("bIngles", "English", () => botones.CambiarIdiomaEnInicio(1), null, false);
                Boton("bEspanol", "Español", () => botones.CambiarIdiomaEnInicio(2), null, false);
                Script<CompruebaIdiomas>("CompruebaIdiomas");
                break;
            case "InicioJuego":
                ControladorEmpezarPartida inicio = null;
                Boton("boton1", "Play", () => inicio.EmpezarPartida());
                Boton("boton2", "Options", () => botones.CargarEscena("Opciones"));
                Boton("boton3", "Records", () => botones.CargarEscena("Highscores"));
                Boton("botonSalir", "Exit", botones.SalirApp);
                GameObject mensaje = Objeto("mensajeSalir", null, false);
                Texto("textoSalir", "Do you want to leave?", mensaje);
                Boton("siSalir", "Yes", () => inicio.ConfirmarSalir(), mensaje);
                Boton("noSalir", "No", () => inicio.CancelarSalir(), mensaje);
                inicio = Script<ControladorEmpezarPartida>("ControladorEmpezarPartida");
                break;
            case "Tutorial":
                Tutorial tutorial = null;
                Texto("tTitulo");
                string[][] textos = { new[] { "tp1" }, new[] { "tp21", "tp22", "tp23" }, new[] { "tp31", "tp32" }, new[] { "tp41", "tp42" } };
                for (int i = 1; i <= 4; i++)
                {
                    GameObject pantalla = Objeto("pantalla" + i, null, i == 1);
                    foreach (string texto in textos[i - 1])
                        Texto(texto, "", pantalla);
                    int siguiente = i + 1;
                    if (i < 4)
                        Boton("siguiente", "Next", () => tutorial.CargarPantalla(siguiente), pantalla);
                }
                Boton("jugar", "Play", () => tutorial.SalirTutorial(), creados["pantalla4"]);
                Boton("opciones", "Options", () => tutorial.SalirTutorialOpciones(), creados["pantalla4"]);
                tutorial = Script<Tutorial>("Tutorial");
                break;
            case "Juego":
                Juego(botones);
                break;
            case "Muerte":
                Texto("textoBotonHome", "Home", Boton("botonHome", "", () => botones.CargarEscena("InicioJuego")));
                Texto("nombreMuerte");
                Texto("textoMuerte");
                Imagen("imagenMuerte");
                Sonido("sonidoMuerte");
                Sonido("sonidoJubilacion");
                Script<Muerte>("Muerte");
                break;
            case "Highscores":
                foreach (string texto in new[] { "tituloHighscore", "tituloProgreso", "progresoPersonajes", "progresoCartas", "progresoEventos", "progresoFracasos", "nPersonajes", "nCartas", "nEventos", "nFracasos" })
                    Texto(texto);
                GameObject paquete = Objeto("packHighscore");
                for (int i = 1; i <= 3; i++)
                {
                    GameObject caja = Objeto("boxH" + i, paquete);
                    Texto("nH" + i, "", caja);
                    Texto("dH" + i, "", caja);
                }
                Boton("botonHome", "Home", () => botones.CargarEscena("InicioJuego"));
                Script<Highscores>("Highscores");
                break;
            case "Opciones":
                Opciones opciones = null;
                GameObject pack = Objeto("packOpciones");
                Texto("tituloOpciones");
                Texto("txtMusica", "", pack);
                Texto("txtSonido", "", pack);
                Boton("botonMusicOn", "On", () => opciones.BotonMusic(), pack, false);
                Boton("botonMusicOff", "Off", () => opciones.BotonMusic(), pack, false);
                Boton("botonSoundOn", "On", () => opciones.BotonSound(), pack, false);
                Boton("botonSoundOff", "Off", () => opciones.BotonSound(), pack, false);
                Boton("txtIdioma", "", () => botones.CargarEscena("Idiomas"), pack);
                Boton("txtTutorial", "", () => botones.CargarEscena("Tutorial"), pack);
                Boton("txtCreditos", "", () => botones.CargarEscena("AcercaDe"), pack);
                Boton("txtMasJuegos", "", () => opciones.AbrirJuegosBrarodor(), pack);
                Boton("bIngles", "English", () => botones.CambiarIdiomaEnOpciones(1), pack);
                Boton("bEspanol", "Español", () => botones.CambiarIdiomaEnOpciones(2), pack);
                Boton("botonHome", "Home", () => botones.CargarEscena("InicioJuego"));
                opciones = Script<Opciones>("Opciones");
                break;
            case "Idiomas":
                ControladorPantallaIdiomas idiomas = null;
                Texto("titulo", "Language");
                Boton("bIngles", "English", () => idiomas.CambiarIdioma(1));
                Boton("bEspanol", "Español", () => idiomas.CambiarIdioma(2));
                idiomas = Script<ControladorPantallaIdiomas>("ControladorPantallaIdiomas");
                break;
            case "AcercaDe":
                ControladorAcercaDe acercaDe = null;
                Texto("tituloAcercaDe");
                Imagen("logo");
                GameObject pantalla1 = Objeto("pantalla1");
                Texto("textoAcercaDe", "", pantalla1);
                Boton("siguiente", "Next", () => acercaDe.CargarPantalla(), pantalla1);
                Texto("textoAcercaDe2", "", Objeto("pantalla2", null, false));
                acercaDe = Script<ControladorAcercaDe>("ControladorAcercaDe");
                break;
        }
    }

    static void Juego(ButtonScript botones)
    {
        foreach (string texto in new[] { "textoNombreHeadmaster", "textoDiasComoHeadmaster", "textoCarta", "textoNombrePersonaje" })
            Texto(texto);
        Imagen("header");
        Texto("respuestaSi", "", null, false).AddComponent<CanvasGroup>();
        Texto("respuestaNo", "", null, false).AddComponent<CanvasGroup>();
        Imagen("fondoRespuesta", false);
        string[] medidores = { "Castillo", "Profesores", "Alumnos", "Dinero" };
        float[] x = { -3.998f, -1.29f, 1.37f, 4.03f };
        for (int i = 0; i < 4; i++)
        {
            Imagen("nivel" + medidores[i]).transform.position = new Vector3(x[i], 7.535f, 7.16f);
            Imagen("puntoGrande" + medidores[i], false);
            Imagen("puntoPequeno" + medidores[i], false);
        }
        for (int i = 1; i <= 8; i++)
            Imagen("miniObjeto" + i, false);
        Sonido("audioRepartir");
        Sonido("audioFlip");
        Boton("nuevaCarta", "New card", botones.NuevaCartaRandom);

        // The card prefab: a template outside the scene.
        GameObject carta = Imagen("Carta");
        GameObject cara = Objeto("CartaFace", carta, true, typeof(SpriteRenderer));
        carta.AddComponent<Cartas>().CartaFace = cara;
        carta.AddComponent<MovimientoCartasInicial>();
        Motor.objetos.Remove(carta);
        Motor.objetos.Remove(cara);

        ControladorJuego juego = Script<ControladorJuego>("ControladorDeJuego");
        juego.cartaPrefab = carta;
        juego.colorBlanco = new Color(1, 1, 1, 1);
        juego.colorVerde = new Color(0, 1, 0, 1);
        juego.colorRojo = new Color(1, 0, 0, 1);
    }

    static GameObject Objeto(string nombre, GameObject padre = null, bool activo = true, params Type[] tipos)
    {
        GameObject objeto = new GameObject(nombre, tipos.Length > 0 ? tipos : new[] { typeof(RectTransform) });
        objeto.transform.parent = padre?.transform;
        objeto.SetActive(activo);
        creados[nombre] = objeto;
        return objeto;
    }

    static GameObject Texto(string nombre, string texto = "", GameObject padre = null, bool activo = true)
    {
        GameObject objeto = Objeto(nombre, padre, activo, typeof(RectTransform), typeof(TextMeshProUGUI));
        objeto.GetComponent<TextMeshProUGUI>().text = texto;
        return objeto;
    }

    static GameObject Boton(string nombre, string texto, Action accion, GameObject padre = null, bool activo = true)
    {
        GameObject objeto = Texto(nombre, texto, padre, activo);
        objeto.AddComponent<Boton>().alPulsar = accion;
        return objeto;
    }

    static GameObject Imagen(string nombre, bool activo = true)
    {
        GameObject objeto = Objeto(nombre, null, activo, typeof(SpriteRenderer));
        objeto.GetComponent<SpriteRenderer>().sprite = new Sprite { name = nombre };
        return objeto;
    }

    static void Sonido(string nombre)
    {
        Objeto(nombre, null, true, typeof(AudioSource)).GetComponent<AudioSource>().clip = new AudioClip { name = nombre, length = 1 };
    }

    // The script's fields as the scene file sets them: objects and their components by name,
    // art and songs named after the field, and the object's own AudioSource.
    static T Script<T>(string nombre, params Type[] tipos) where T : MonoBehaviour
    {
        T script = Objeto(nombre, null, true, tipos).AddComponent<T>();
        foreach (FieldInfo campo in typeof(T).GetFields())
        {
            GameObject objeto;
            creados.TryGetValue(campo.Name, out objeto);
            if (campo.FieldType == typeof(Sprite))
                campo.SetValue(script, new Sprite { name = campo.Name });
            else if (campo.FieldType == typeof(AudioClip))
                campo.SetValue(script, new AudioClip { name = campo.Name, length = 60 });
            else if (campo.FieldType == typeof(GameObject) && objeto != null)
                campo.SetValue(script, objeto);
            else if (typeof(Component).IsAssignableFrom(campo.FieldType))
                campo.SetValue(script, (objeto ?? script.gameObject).GetComponent(campo.FieldType));
        }
        return script;
    }
}
