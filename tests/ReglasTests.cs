/*
 * Rule tests on meters, endings, highscores and the card queue. Some set private fields or call
 * private methods through reflection, and the queue tests repeat many times because the queue is
 * random.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Jugador;

public class ReglasTests
{
    [Fact]
    public void LosMedidoresNoPasanDe100NiDe0YUnoVacioQuedaVacio()
    {
        ControladorJuego juego = EnJuego();
        // From 95, a rise of 10 or more stops at 100. An empty alumnos stays 0 even after a rise,
        // and dinero at 5 falls to 0, not below; the empty meter then queues card 388.
        int carta = BuscarCarta(v => v[0] >= 10 && v[2] >= 5 && v[3] <= -10);
        Poner(juego, "porcCastillo", 95);
        Poner(juego, "porcAlumnos", 0);
        Poner(juego, "porcDinero", 5);
        Responder(juego, carta, true);
        Assert.Equal(100, Campo<int>(juego, "porcCastillo"));
        Assert.Equal(0, Campo<int>(juego, "porcAlumnos"));
        Assert.Equal(0, Campo<int>(juego, "porcDinero"));
        Assert.Equal(388, Cola(juego)[0]);
    }

    /// <summary>
    /// The empty meter and the highest other meter choose the ending. With castillo empty,
    /// profesores highest gives 1, alumnos highest 2, dinero highest 3 and all equal 0; in these
    /// rows an empty profesores, alumnos or dinero gives 6, 11 or 13, and castillo with dinero
    /// empty gives 12.
    /// </summary>
    [Theory]
    [InlineData(0, 50, 50, 50, 0)]
    [InlineData(0, 90, 50, 50, 1)]
    [InlineData(0, 80, 90, 50, 2)]
    [InlineData(0, 50, 85, 90, 3)]
    [InlineData(50, 0, 90, 90, 6)]
    [InlineData(50, 50, 0, 80, 11)]
    [InlineData(80, 50, 50, 0, 13)]
    [InlineData(0, 50, 50, 0, 12)]
    public void GestionarMuerteEligeElFinalPorElMedidorVacioYElMasAlto(int castillo, int profesores, int alumnos, int dinero, int final)
    {
        ControladorJuego juego = EnJuego();
        Poner(juego, "porcCastillo", castillo);
        Poner(juego, "porcProfesores", profesores);
        Poner(juego, "porcAlumnos", alumnos);
        Poner(juego, "porcDinero", dinero);
        juego.GestionarMuerte();
        Assert.Equal(final, Datos.ultimaMuerte);
    }

    /// <summary>
    /// The new reign replaces the lowest of the three day counts, the later slot on a tie, only if
    /// it has more days. For example, 40, 25, 60 with 30 days fills slot 1; 50, 50, 50 with 60
    /// fills slot 2; and 20 days against a lowest of 25 enters nowhere (-1).
    /// </summary>
    [Theory]
    [InlineData(0, 120, 50, 10, 0)]
    [InlineData(40, 25, 60, 30, 1)]
    [InlineData(40, 40, 60, 50, 1)]
    [InlineData(60, 30, 30, 50, 2)]
    [InlineData(50, 50, 50, 60, 2)]
    [InlineData(40, 25, 60, 20, -1)]
    public void ElReinadoEntraEnLosRecordsEnElHuecoQueDiceMuerte(int h1, int h2, int h3, int dias, int hueco)
    {
        EnMenu(1);
        int[] previos = { h1, h2, h3 };
        for (int i = 0; i < 3; i++)
        {
            // A day count of 0 is stored under the name 0, the empty row.
            Datos.highscores[i, 0] = previos[i] == 0 ? "0" : "Previo" + i;
            Datos.highscores[i, 1] = previos[i].ToString();
        }
        Datos.ultimoNombreHeadmaster = "Nuevo";
        Datos.ultimosDaysAsHeadmaster = dias;
        // Loading Muerte directly, with the last reign's name and days set, runs the highscore
        // update on its own.
        SceneManager.LoadScene("Muerte");
        Ordenes("wait 0.1");
        for (int i = 0; i < 3; i++)
            Assert.Equal(i == hueco ? "Nuevo" : previos[i] == 0 ? "0" : "Previo" + i, SaveSystem.LoadGame().highscores[i, 0]);
    }

    /// <summary>
    /// A card is dealable when its column 28 is 0 and its character's column 3 is not 0.
    /// </summary>
    static bool Repartible(GameData datos, int carta) =>
        datos.cartas[carta, 28] == "0" && datos.personajes[int.Parse(datos.cartas[carta, 0]), 3] != "0";

    [Fact]
    public void LasTreintaPrimerasCartasRespetanSusExclusiones()
    {
        ControladorJuego juego = EnJuego();
        for (int vez = 0; vez < 50; vez++)
        {
            // Filling the queue with 9999 first makes any slot left unfilled fail the checks
            // below.
            Poner(juego, "proximasCartas", Enumerable.Repeat(9999, 30).ToArray());
            typeof(ControladorJuego).GetMethod("GenerarPrimerasCartas", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(juego, null);
            int[] cola = Cola(juego);
            Assert.Equal(30, cola.Distinct().Count());
            Assert.All(cola, carta => Assert.True(Repartible(Datos, carta)));
            // At most one card may belong to a character whose column 2 is 4, and no character may
            // appear twice within any ten consecutive cards.
            Assert.True(cola.Count(carta => Datos.personajes[int.Parse(Datos.cartas[carta, 0]), 2] == "4") <= 1);
            for (int i = 10; i < 30; i++)
                Assert.DoesNotContain(Datos.cartas[cola[i], 0], cola[(i - 10)..i].Select(carta => Datos.cartas[carta, 0]));
        }
    }

    [Fact]
    public void LasCartasQueSeAnadenALaColaRespetanSusExclusiones()
    {
        ControladorJuego juego = EnJuego();
        // Unlocks characters 42 and 41 and gives object 5 before each added card is checked.
        Datos.personajes[42, 3] = "1";
        Datos.personajes[41, 3] = "1";
        Datos.tengoObjeto5 = 1;
        for (int vez = 0; vez < 3000; vez++)
        {
            juego.AddCardToQueue();
            int[] cola = Cola(juego);
            // The newly added last card is never 0, 7, 38 or 100, is never already in the queue,
            // and never shares a character with the ten cards before it.
            Assert.DoesNotContain(cola[29], new[] { 0, 7, 38, 100 });
            Assert.True(Repartible(Datos, cola[29]));
            Assert.DoesNotContain(cola[29], cola[..29]);
            Assert.DoesNotContain(Datos.cartas[cola[29], 0], cola[19..29].Select(carta => Datos.cartas[carta, 0]));
        }
    }
}
