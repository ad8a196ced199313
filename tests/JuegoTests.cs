/*
 * Tests of a reign on the table: a card flies in, dragging previews its effects, answering moves
 * the four meters and deals the next card from the queue, and special cards unlock characters,
 * objects, chains and endings. Most tests put a card in the queue's second slot through
 * reflection, press nuevaCarta to put it on the table, then swipe. BuscarCarta picks ordinary
 * cards by their yes effects.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Jugador;

public class JuegoTests
{
    /// <summary>
    /// Meter names, used as suffixes of the dot objects puntoGrande and puntoPequeno.
    /// </summary>
    static readonly string[] medidores = { "Castillo", "Profesores", "Alumnos", "Dinero" };

    [Fact]
    public void LaPrimeraCartaLlegaVolandoYMuestraSuPersonaje()
    {
        EnMenu(2);
        Datos.tutorialVisto = 1;
        Datos.soundOn = true;
        // alPulsar is called directly and two frames run inside Salida, so the deal sound printed
        // by the audio stub is captured.
        string salida = Salida(() =>
        {
            GameObject.Find("boton1").GetComponent<Boton>().alPulsar();
            Programa.Fotogramas(2);
        });
        ControladorJuego juego = GameObject.Find("ControladorDeJuego").GetComponent<ControladorJuego>();
        Assert.Contains("play audioRepartir", salida);
        // Positions are compared through ToString to avoid exact float equality. The card starts
        // high and to the left, and its texts stay hidden while it flies.
        Assert.Equal(new Vector3(-16.67f, 15.02f, 7.16f).ToString(), juego.cartaActual.transform.position.ToString());
        Assert.False(Activo("textoCarta") || Activo("textoNombrePersonaje"));

        // Sixty frames, one second at the stub's fixed frame time, land the card at (0, -1.65,
        // 7.16).
        Programa.Fotogramas(60);
        int carta = Cola(juego)[0];
        int personaje = int.Parse(Datos.cartas[carta, 0]);
        Assert.Equal(new Vector3(0, -1.65f, 7.16f).ToString(), juego.cartaActual.transform.position.ToString());
        // In this Spanish game the card text comes from column 12; the English tests below read
        // column 1.
        Assert.Equal(Datos.cartas[carta, 12], Texto("textoCarta"));
        Assert.Equal(Datos.personajes[personaje, 4], Texto("textoNombrePersonaje"));
        Assert.Equal(juego.ConseguirImagenCarta(personaje).name, juego.cartaActual.GetComponent<Cartas>().CartaFace.GetComponent<SpriteRenderer>().sprite.name);
        // Headmaster names are two initials and a word, such as A.B. Stone.
        Assert.Matches(new Regex(@"^[A-Z]\.[A-Z]\. \w+$"), Texto("textoNombreHeadmaster"));
        Assert.Equal("0 días en el cargo", Texto("textoDiasComoHeadmaster"));
    }

    [Fact]
    public void ArrastrarMuestraLaRespuestaYLosPuntosSinResponder()
    {
        ControladorJuego juego = EnJuego();
        // The card's yes lowers castillo by at least 20, changes alumnos by 10 or 15 and leaves
        // profesores and dinero alone. So a big dot should show for castillo and a small one for
        // alumnos.
        int carta = BuscarCarta(v => v[0] <= -20 && v[1] == 0 && (v[2] == 10 || v[2] == -10 || v[2] == 15 || v[2] == -15) && v[3] == 0);
        Cola(juego)[1] = carta;
        // With the screen 1080 wide, x 560 is near the centre, where no answer and no dots show
        // yet.
        Ordenes("press nuevaCarta", "drag 560");
        Assert.DoesNotContain(medidores, m => Activo("puntoGrande" + m) || Activo("puntoPequeno" + m));

        Ordenes("drag 800");
        Assert.Equal(Datos.cartas[carta, 2], Texto("respuestaSi"));
        Assert.False(Activo("respuestaNo"));
        Assert.True(Activo("puntoGrandeCastillo") && Activo("puntoPequenoAlumnos"));
        Assert.False(Activo("puntoPequenoCastillo") || Activo("puntoGrandeProfesores") || Activo("puntoPequenoProfesores") || Activo("puntoGrandeAlumnos") || Activo("puntoGrandeDinero") || Activo("puntoPequenoDinero"));

        Ordenes("drag 560");
        Assert.DoesNotContain(medidores, m => Activo("puntoGrande" + m) || Activo("puntoPequeno" + m));
        GameObject enLaMesa = juego.cartaActual;
        // Releasing near the centre answers nothing: the same card stays and the day count stays
        // where nuevaCarta left it.
        Ordenes("release");
        Assert.Same(enLaMesa, juego.cartaActual);
        Assert.Contains(enLaMesa, Motor.objetos);
        Assert.Equal("7 days in office", Texto("textoDiasComoHeadmaster"));
    }

    [Fact]
    public void ResponderMueveLosMedidoresYRepartaLaSiguiente()
    {
        ControladorJuego juego = EnJuego();
        // The card's yes raises castillo, lowers profesores and leaves alumnos and dinero
        // unchanged.
        int carta = BuscarCarta(v => v[0] > 0 && v[1] < 0 && v[2] == 0 && v[3] == 0);
        Cola(juego)[1] = carta;
        Ordenes("press nuevaCarta");
        Datos.soundOn = true;
        GameObject vieja = juego.cartaActual;
        Ordenes("drag 1000");
        string salida = Salida(() =>
        {
            // Lifting the finger at x 1000, right of centre, answers yes.
            Input.dedoAbajo = false;
            Programa.Fotogramas(20);
        });
        Assert.Contains("play audioFlip", salida);
        Color sube = GameObject.Find("nivelCastillo").GetComponent<SpriteRenderer>().color;
        Color baja = GameObject.Find("nivelProfesores").GetComponent<SpriteRenderer>().color;
        // A rising meter is tinted green (g 1, r below 1) and a falling one red.
        Assert.True(sube.g == 1 && sube.r < 1 && baja.r == 1 && baja.g < 1);

        Programa.Fotogramas(60);
        Assert.DoesNotContain(vieja, Motor.objetos);
        // Columns 4 and 5 hold the yes changes to castillo and profesores; the variable no holds
        // the profesores one.
        int si = int.Parse(Datos.cartas[carta, 4]), no = int.Parse(Datos.cartas[carta, 5]);
        Assert.Equal(50 + si, Campo<int>(juego, "porcCastillo"));
        Assert.Equal(50 + no, Campo<int>(juego, "porcProfesores"));
        // Meters start at 50, and a bar's height is 6.86 plus 0.0135 per point. So 50 points give
        // 7.535, and a change of 10 adds 0.135.
        Assert.Equal(7.535f + si / 100f * 1.35f, GameObject.Find("nivelCastillo").transform.position.y, 0.01f);
        Assert.Equal("14 days in office", Texto("textoDiasComoHeadmaster"));
        int siguiente = Cola(juego)[0];
        Assert.Equal(Datos.cartas[siguiente, 1], Texto("textoCarta"));
        // Column 27 marks a card as seen; it is saved for both the answered card and the one now
        // shown.
        Assert.Equal("1", SaveSystem.LoadGame().cartas[carta, 27]);
        Assert.Equal("1", SaveSystem.LoadGame().cartas[siguiente, 27]);

        // A card answered while a bar still moves: the bar goes to the stored percentage.
        int otra = BuscarCarta(v => v[0] < 0);
        // carta is dealt and answered again, then otra is answered by a direct call after only two
        // frames, while castillo's bar still moves. After 120 frames castillo holds carta's yes
        // twice plus otra's, and the bar's height matches that value.
        Cola(juego)[1] = carta;
        Ordenes("press nuevaCarta");
        Cola(juego)[1] = otra;
        Ordenes("drag 1000");
        Input.dedoAbajo = false;
        Programa.Fotogramas(2);
        juego.GestionarRespuesta(true);
        Programa.Fotogramas(120);
        Assert.Equal(50 + 2 * si + int.Parse(Datos.cartas[otra, 4]), Campo<int>(juego, "porcCastillo"));
        Assert.Equal(6.86f + Campo<int>(juego, "porcCastillo") * 0.0135f, GameObject.Find("nivelCastillo").transform.position.y, 0.01f);
    }

    [Fact]
    public void NuevaCartaCambiaLaCartaPorLaSiguienteDeLaCola()
    {
        ControladorJuego juego = EnJuego();
        GameObject vieja = juego.cartaActual;
        int siguiente = Cola(juego)[1];
        Ordenes("press nuevaCarta");
        Assert.DoesNotContain(vieja, Motor.objetos);
        Assert.Equal(siguiente, Cola(juego)[0]);
        Assert.Equal(Datos.cartas[siguiente, 1], Texto("textoCarta"));
        // Exactly one card object is left on the table.
        Assert.Single(Motor.objetos, o => o.GetComponent<Cartas>() != null);
    }

    [Fact]
    public void UnObjetoEncontradoSalvaUnMedidorVacio()
    {
        ControladorJuego juego = EnJuego();
        // Card 34 answered yes gives object 1, shows its small icon and queues card 43.
        Responder(juego, 34, true);
        Assert.Equal(1, Datos.tengoObjeto1);
        Assert.True(Activo("miniObjeto1"));
        Assert.Equal(43, Cola(juego)[0]);
        Assert.Equal(Datos.cartas[43, 1], Texto("textoCarta"));

        // With castillo at 5, a yes that takes away 10 or more would empty it. Instead the object
        // is spent (value 2), castillo ends at 30 and card 51 follows.
        Poner(juego, "porcCastillo", 5);
        Responder(juego, BuscarCarta(v => v[0] <= -10), true);
        Assert.Equal(30, Campo<int>(juego, "porcCastillo"));
        Assert.Equal(2, Datos.tengoObjeto1);
        Assert.False(Activo("miniObjeto1"));
        Assert.Equal(51, Cola(juego)[0]);
    }

    [Fact]
    public void LasCartasDePersonajesNuevosYLasCadenasSiguenSusEventos()
    {
        ControladorJuego juego = EnJuego();
        // Card 7 answered yes unlocks character 41 (its column 3 set to 1) and brings card 8,
        // whose character is Phoenix.
        Responder(juego, 7, true);
        Assert.Equal("1", Datos.personajes[41, 3]);
        Assert.Equal(8, Cola(juego)[0]);
        Assert.Equal("Phoenix", Texto("textoNombrePersonaje"));

        // Card 0 starts a chain: yes to cards 1, 2, 3 and 5 leads to card 6 and unlocks character
        // 42. A no to card 1 then brings card 4.
        Responder(juego, 0, true);
        int[] cadena = { 1, 2, 3, 5, 6 };
        bool[] respuestas = { true, true, true, true };
        for (int i = 0; i < respuestas.Length; i++)
        {
            Assert.Equal(cadena[i], Cola(juego)[0]);
            Deslizar(respuestas[i]);
        }
        Assert.Equal(6, Cola(juego)[0]);
        Assert.Equal("1", Datos.personajes[42, 3]);
        Responder(juego, 1, false);
        Assert.Equal(4, Cola(juego)[0]);

        // With character 37 unlocked, card 100 answered yes leads through 91 and 92 (yes), 93
        // (no), 95 (no) and 99 (yes), which ends the reign with ending 19.
        Datos.personajes[37, 3] = "1";
        Responder(juego, 100, true);
        foreach (int siguiente in new[] { 91, 92 })
        {
            Assert.Equal(siguiente, Cola(juego)[0]);
            Deslizar(true);
        }
        Assert.Equal(93, Cola(juego)[0]);
        Deslizar(false);
        Assert.Equal(95, Cola(juego)[0]);
        Deslizar(false);
        Assert.Equal(99, Cola(juego)[0]);
        Deslizar(true);
        Assert.Equal("Muerte", Motor.escena);
        Assert.Equal(19, Datos.ultimaMuerte);
    }

    [Fact]
    public void WalpurgisYLaJubilacionSiguenSusEventos()
    {
        ControladorJuego juego = EnJuego();
        // Card 32 answered no queues card 33.
        Responder(juego, 32, false);
        Assert.Equal(33, Cola(juego)[0]);

        // With the day counter at 28098, the next answer brings card 31, and a yes to it ends the
        // reign with ending 16.
        Poner(juego, "daysAsHeadmaster", 28098);
        Responder(juego, BuscarCarta(v => true), true);
        Assert.Equal(31, Cola(juego)[0]);
        Deslizar(true);
        Assert.Equal("Muerte", Motor.escena);
        Assert.Equal(16, Datos.ultimaMuerte);
    }

    [Fact]
    public void UnMedidorVacioTraeLaUltimaCartaYTerminaElReinado()
    {
        ControladorJuego juego = EnJuego(2);
        Datos.soundOn = true;
        string nombre = Texto("textoNombreHeadmaster");
        Poner(juego, "porcCastillo", 5);
        // Castillo at 5 and a yes that lowers it by 10 or more empties it, while the other yes
        // changes stay under 30. The empty meter then queues card 388, the last card.
        Responder(juego, BuscarCarta(v => v[0] <= -10 && v[1] < 30 && v[2] < 30 && v[3] < 30), true);
        Assert.Equal(388, Cola(juego)[0]);
        Assert.Equal(Datos.cartas[388, 12], Texto("textoCarta"));

        string salida = Salida(() => Deslizar(true));
        Assert.Equal("Muerte", Motor.escena);
        Assert.Contains("play sonidoMuerte", salida);
        // The death screen shows columns 3 and 4 of failure row 0 and image i00. The save marks
        // that failure seen in column 2 and records the name with 14 days in the first highscore
        // slot.
        Assert.Equal(Datos.fracasos[0, 3], Texto("nombreMuerte"));
        Assert.Equal(Datos.fracasos[0, 4], Texto("textoMuerte"));
        Assert.Equal("i00", GameObject.Find("imagenMuerte").GetComponent<SpriteRenderer>().sprite.name);
        GameDataType guardado = SaveSystem.LoadGame();
        Assert.Equal("1", guardado.fracasos[0, 2]);
        Assert.Equal(nombre, guardado.highscores[0, 0]);
        Assert.Equal("14", guardado.highscores[0, 1]);
        Ordenes("press botonHome");
        Assert.Equal("InicioJuego", Motor.escena);
    }
}
