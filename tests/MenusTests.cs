/*
 * Menu tests in Spanish or English: they press buttons by object name, check which scene loads and
 * which texts show, and read the save file to confirm that options persist. Several tests restart
 * in the same folder to skip the language screen.
 */
using System;
using UnityEngine;
using Xunit;
using static Jugador;

public class MenusTests
{
    [Fact]
    public void ElMenuAbreSusPantallasYPreguntaAntesDeSalir()
    {
        EnMenu(2);
        Ordenes("press boton1");
        Assert.Equal("Tutorial", Motor.escena);
        // Three presses of siguiente reach the tutorial's last page; once the tutorial is seen,
        // boton1 goes straight to the game.
        Ordenes("press siguiente", "press siguiente", "press siguiente", "press opciones", "press botonHome");
        Ordenes("press boton1");
        Assert.Equal("Juego", Motor.escena);

        Empezar(carpeta);
        Ordenes("wait 0.2", "press boton2");
        Assert.Equal("Opciones", Motor.escena);
        // back leaves Opciones and Highscores for the main menu, and back on the main menu asks
        // before quitting.
        Ordenes("back", "press boton3");
        Assert.Equal("Highscores", Motor.escena);
        Ordenes("back", "back");
        Assert.Equal("¿Quieres salir del colegio?", Texto("textoSalir"));
        Assert.Equal("Sí", Texto("siSalir"));
        Ordenes("press noSalir");
        Assert.False(Activo("mensajeSalir"));
        // siSalir quits through Application.Quit, which in the stub sets Motor.terminado.
        Ordenes("back", "press siSalir");
        Assert.True(Motor.terminado);

        Empezar(carpeta);
        // botonSalir quits at once, without asking.
        Ordenes("wait 0.2", "press botonSalir");
        Assert.True(Motor.terminado);
    }

    [Fact]
    public void ElTutorialPasaSusPaginasYSeMarcaVisto()
    {
        EnMenu(2);
        Ordenes("press boton1");
        Assert.Equal("Cómo se juega", Texto("tTitulo"));
        Assert.Equal("Te acaban de nombrar director del colegio.", Texto("tp1"));
        Ordenes("press siguiente");
        Assert.Equal("Desliza a la derecha para decir que sí.", Texto("tp22"));
        // Each page hides the previous page's texts, here the first page's title and text.
        Assert.False(Activo("tp1") || Activo("tTitulo"));
        Ordenes("press siguiente");
        Assert.True(Activo("tp31") && !Activo("tp21"));
        Ordenes("press siguiente");
        Assert.Equal("¡Aguanta en el cargo todo lo que puedas!", Texto("tp42"));
        // jugar starts the game and marks the tutorial seen, so boton1 skips it later.
        Ordenes("press jugar");
        Assert.Equal("Juego", Motor.escena);
        Assert.Equal(1, Datos.tutorialVisto);
    }

    [Fact]
    public void LasOpcionesCambianMusicaYSonidoYAbrenSusPantallas()
    {
        EnMenu(2);
        Ordenes("press boton2");
        Assert.Equal("Opciones", Texto("tituloOpciones"));
        Assert.Equal("Música", Texto("txtMusica"));
        // Music starts off on a first start, so the off button is the one shown.
        Assert.True(Activo("botonMusicOff") && !Activo("botonMusicOn"));

        // Each toggle saves at once and swaps which button is visible; the audio stub prints play
        // and stop.
        Assert.Contains("play cancion", Salida(() => Ordenes("press botonMusicOff")));
        Assert.True(SaveSystem.LoadGame().musicOn);
        Assert.True(Activo("botonMusicOn") && !Activo("botonMusicOff"));
        Assert.Contains("stop cancion", Salida(() => Ordenes("press botonMusicOn")));
        Assert.False(SaveSystem.LoadGame().musicOn);
        Assert.False(GameObject.Find("Musica").GetComponent<Musica>().miAudiosource.isPlaying);

        Ordenes("press botonSoundOff");
        Assert.True(SaveSystem.LoadGame().soundOn);
        Assert.True(Activo("botonSoundOn") && !Activo("botonSoundOff"));
        Ordenes("press botonSoundOn");
        Assert.False(SaveSystem.LoadGame().soundOn);

        // More games opens a web page through Application.OpenURL, which the stub prints.
        Assert.Contains("open https://", Salida(() => Ordenes("press txtMasJuegos")));
        Ordenes("press txtIdioma");
        Assert.Equal("Idiomas", Motor.escena);
        Ordenes("back", "press txtCreditos");
        Assert.Equal("AcercaDe", Motor.escena);
        Ordenes("back", "press txtTutorial");
        Assert.Equal("Tutorial", Motor.escena);
        // From the tutorial reached through options, these steps end at the main menu.
        Ordenes("press siguiente", "press siguiente", "press siguiente", "press opciones", "back");
        Assert.Equal("InicioJuego", Motor.escena);
    }

    [Fact]
    public void LaPantallaDeIdiomasGuardaElIdiomaYVuelveAOpciones()
    {
        EnMenu(1);
        Ordenes("press boton2", "press txtIdioma");
        // In English the language screen's title reads Language, and choosing Spanish goes back to
        // Opciones already translated.
        Assert.Equal("Language", Texto("titulo"));
        Ordenes("press bEspanol");
        Assert.Equal("Opciones", Motor.escena);
        Assert.Equal("Opciones", Texto("tituloOpciones"));
        Assert.Equal("Idioma", Texto("txtIdioma"));

        Ordenes("press txtIdioma");
        Assert.Equal("Idioma", Texto("titulo"));
        Ordenes("back");
        Assert.Equal("Opciones", Motor.escena);

        // bIngles saves language 1 while the options label shown stays Idioma.
        Ordenes("press bIngles");
        Assert.Equal(1, SaveSystem.LoadGame().idioma);
        Assert.Equal("Idioma", Texto("txtIdioma"));
    }

    [Fact]
    public void AcercaDeMuestraSusTextosYSuSegundaPagina()
    {
        EnMenu(2);
        Ordenes("press boton2", "press txtCreditos");
        Assert.Equal("Acerca de", Texto("tituloAcercaDe"));
        Assert.StartsWith("Eres el nuevo director.", Texto("textoAcercaDe"));
        Assert.False(Activo("textoAcercaDe2"));
        Ordenes("press siguiente");
        Assert.False(Activo("pantalla1") || Activo("logo"));
        Assert.Equal("Hecho con cariño por un equipo pequeño © " + DateTime.Now.Year, Texto("textoAcercaDe2"));
        Ordenes("back");
        Assert.Equal("Opciones", Motor.escena);
    }

    [Fact]
    public void LosRecordsSeOrdenanPorDiasYCuentanLoVisto()
    {
        EnMenu(1);
        // Each highscore row holds a name, a day count and a third value; a row named 0 is empty
        // and shows No data yet.
        Datos.highscores = new string[,] { { "A.B. Stone", "40", "x" }, { "C.D. Page", "400", "x" }, { "0", "0", "0" } };
        Datos.cartas[200, 27] = "1";
        Datos.personajes[15, 3] = "1";
        Datos.fracasos[3, 2] = "1";
        Datos.fracasos[16, 2] = "1";
        Datos.tengoObjeto2 = 2;
        Ordenes("press boton3");
        Assert.Equal("C.D. Page", Texto("nH1"));
        // Days become years of 365 and months of 30: 400 is 1 year, 1 month and 5 days, and 40 is
        // 1 month and 10 days.
        Assert.Equal("1 years, 1 months and 5 days", Texto("dH1"));
        Assert.Equal("A.B. Stone", Texto("nH2"));
        Assert.Equal("1 months and 10 days", Texto("dH2"));
        Assert.Equal("No data yet", Texto("nH3"));
        // One card of 389 is marked seen in column 27.
        Assert.Equal("1/389", Texto("nCartas"));
        Assert.Equal("33/45", Texto("nPersonajes"));
        Assert.Equal("1/8", Texto("nEventos"));
        // Failures 3 and 16 are both marked, yet the count shows 1 of 19. So only 19 of the 20
        // failure rows are counted, and one of these two is not among them.
        Assert.Equal("1/19", Texto("nFracasos"));
    }
}
