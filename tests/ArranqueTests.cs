/*
 * Startup tests: each starts the game in a fresh or reused save folder, runs frames or scripted
 * orders, and checks the loading bar, the tables loaded on a first start, the one-time language
 * choice and the music that carries over between scenes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Jugador;

public class ArranqueTests
{
    [Fact]
    public void LaPantallaDeCargaLlenaSuBarraYAbreInicioIdiomas()
    {
        Empezar();
        Programa.Fotogramas(1);
        Assert.True(Activo("loadingScreen"));
        Slider barra = GameObject.Find("slider").GetComponent<Slider>();
        TMPro.TextMeshProUGUI texto = GameObject.Find("progressText").GetComponent<TMPro.TextMeshProUGUI>();
        List<float> valores = new List<float> { barra.value };
        // Runs one frame at a time until the loading scene is left, recording the bar's value
        // after each frame.
        while (Motor.escena == "Start")
        {
            Programa.Fotogramas(1);
            valores.Add(barra.value);
        }
        Assert.Equal(0, valores[0]);
        Assert.Equal(1, valores[valores.Count - 1]);
        Assert.Equal("100%", texto.text);
        // At least one middle value strictly between 0 and 1 shows that the bar fills over several
        // frames rather than jumping.
        Assert.True(valores.Count > 2 && valores[1] > 0 && valores[1] < 1);
        Assert.Equal("InicioIdiomas", Motor.escena);
    }

    [Fact]
    public void UnPrimerArranqueCargaLasTablasYGuardaElParcheDeLaCarta80()
    {
        Empezar();
        Assert.Equal(72, Datos.personajes.GetLength(0));
        Assert.Equal(389, Datos.cartas.GetLength(0));
        Assert.Equal(20, Datos.fracasos.GetLength(0));
        Assert.Equal(new string[,] { { "0", "0", "0" }, { "0", "0", "0" }, { "0", "0", "0" } }, Datos.highscores);
        Assert.Null(Datos.eventos);

        Ordenes("wait 0.2");
        Assert.NotNull(GameObject.Find("Actualizaciones"));
        GameDataType guardado = SaveSystem.LoadGame();
        Assert.Equal("I don't see why not", guardado.cartas[80, 2]);
        Assert.Equal("No way", guardado.cartas[80, 3]);
    }

    [Fact]
    public void ElPrimerArranquePideElIdiomaYLosSiguientesNo()
    {
        Empezar();
        Ordenes("wait 0.2");
        Assert.True(Activo("bIngles") && Activo("bEspanol"));
        Ordenes("press bEspanol");
        Assert.Equal("InicioJuego", Motor.escena);
        Assert.Equal(2, SaveSystem.LoadGame().idioma);

        // Restarting in the same folder reads the language saved just above, so the language
        // screen is skipped.
        Empezar(carpeta);
        Ordenes("wait 0.2");
        Assert.Equal("InicioJuego", Motor.escena);
    }

    [Fact]
    public void LaMusicaSigueEntreEscenasYPasaALaSiguienteCancion()
    {
        int minuto = DateTime.Now.Minute;
        EnMenu(1);
        AudioSource musica = GameObject.Find("Musica").GetComponent<Musica>().miAudiosource;
        // The first song follows the current minute: minute 27 gives cancion3, an even minute
        // cancion1 and an odd one cancion2.
        string primera = minuto == 27 ? "cancion3" : minuto % 2 == 0 ? "cancion1" : "cancion2";
        Assert.Equal(primera, musica.clip.name);
        Assert.False(musica.isPlaying);

        // botonMusicOff is the button shown while music is off, and pressing it starts playback.
        Ordenes("press boton2", "press botonMusicOff", "press botonHome");
        Assert.True(musica.isPlaying);
        List<string> canciones = new List<string> { musica.clip.name };
        for (int i = 0; i < 3; i++)
        {
            Ordenes("wait 60");
            canciones.Add(musica.clip.name);
        }
        string[] orden = { "cancion1", "cancion2", "cancion3", "cancion1", "cancion2", "cancion3" };
        int desde = Array.IndexOf(orden, primera);
        // Each 60-second wait moves on one song. Starting at cancion2, for example, gives desde 1
        // and the expected list cancion2, cancion3, cancion1, cancion2.
        Assert.Equal(orden[desde..(desde + 4)], canciones);
        // Getting the same AudioSource after returning home shows that the Musica object outlived
        // the scene changes.
        Assert.Same(musica, GameObject.Find("Musica").GetComponent<Musica>().miAudiosource);
    }
}
