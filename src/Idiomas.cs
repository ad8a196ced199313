/*
 * Keeps each piece of on-screen text as a two-entry string array, grouped by screen: about,
 * general prompts, language choice, options, tutorial pages and the records screen. The class has
 * no methods and changes no value, so a reader chooses the language by taking entry 0 or 1 of a
 * field.
 */
using UnityEngine;

/// <summary>
/// Textos de las pantallas: índice 0 inglés (idioma 1) e índice 1 español (idioma 2).
/// </summary>
public class Idiomas : MonoBehaviour
{
    //Acerca de
    public string[] aTitulo = new string[] { "About", "Acerca de" };
    /// <summary>
    /// Every array needs both entries in the same order; one holding only the English text would
    /// make reading index 1 throw IndexOutOfRangeException for Spanish.
    /// </summary>
    public string[] aTexto3a = new string[] { "You are the new headmaster. Swipe each card to decide, and keep the castle, the teachers, the students and the money in balance.", "Eres el nuevo director. Desliza cada carta para decidir y mantén en equilibrio el castillo, los profesores, los alumnos y el dinero." };
    public string[] aTexto3c = new string[] { "Made with care by a small team", "Hecho con cariño por un equipo pequeño" };

    //General
    public string[] gMensajeSalir = new string[] { "Do you want to leave the school?", "¿Quieres salir del colegio?" };
    public string[] gSi = new string[] { "Yes", "Sí" };
    /// <summary>
    /// Identical in both languages, yet the second entry must stay for the Spanish lookup.
    /// </summary>
    public string[] gNo = new string[] { "No", "No" };
    /// <summary>
    /// The leading space keeps the words apart from what comes before them: a count of 12 followed
    /// by the English entry reads "12 days in office".
    /// </summary>
    public string[] gInOffice = new string[] { " days in office", " días en el cargo" };

    //Idiomas
    public string[] iTitulo = new string[] { "Language", "Idioma" };

    //Opciones
    public string[] oTitulo = new string[] { "Options", "Opciones" };
    /// <summary>
    /// Unity serializes public fields, so values stored with the scene for this object replace
    /// these initializers on load; an edit here may not show if the scene already holds the array.
    /// </summary>
    public string[] oMusica = new string[] { "Music", "Música" };
    public string[] oSonido = new string[] { "Sound", "Sonido" };
    public string[] oIdioma = new string[] { "Language", "Idioma" };
    public string[] oTutorial = new string[] { "Tutorial", "Tutorial" };
    public string[] oCreditos = new string[] { "Credits", "Créditos" };
    public string[] oMasJuegos = new string[] { "More games", "Más juegos" };

    //Tutorial
    public string[] tTitulo = new string[] { "How to play", "Cómo se juega" };
    public string[] tP1T1b = new string[] { "You have just been named headmaster of the school.", "Te acaban de nombrar director del colegio." };
    public string[] tP2T1 = new string[] { "Every card is a request.", "Cada carta es una petición." };
    public string[] tP2T2b = new string[] { "Swipe right to say yes.", "Desliza a la derecha para decir que sí." };
    public string[] tP2T3 = new string[] { "Swipe left to say no.", "Desliza a la izquierda para decir que no." };
    public string[] tP3T1b = new string[] { "Each answer moves the castle, teachers, students and money meters.", "Cada respuesta mueve los medidores de castillo, profesores, alumnos y dinero." };
    public string[] tP3T2 = new string[] { "The dots show which meters an answer will change.", "Los puntos muestran qué medidores cambiará una respuesta." };
    public string[] tP4T1 = new string[] { "If a meter empties, your time as headmaster ends.", "Si un medidor se vacía, se acaba tu tiempo como director." };
    public string[] tP4T2 = new string[] { "Stay in office as long as you can!", "¡Aguanta en el cargo todo lo que puedas!" };

    //Highscores
    public string[] hTitulo2 = new string[] { "Best headmasters", "Mejores directores" };
    public string[] hProgreso = new string[] { "Progress", "Progreso" };
    public string[] hPjDesbloqueados = new string[] { "Characters unlocked", "Personajes desbloqueados" };
    public string[] hCartasVistas = new string[] { "Cards seen", "Cartas vistas" };
    public string[] hEventosDescubiertos2 = new string[] { "Events discovered", "Eventos descubiertos" };
    public string[] hFracasosSufridos = new string[] { "Failures suffered", "Fracasos sufridos" };
    public string[] hNoDatos = new string[] { "No data yet", "Sin datos todavía" };
    /// <summary>
    /// Unlike gInOffice, the duration words carry no spaces, so whatever joins them with numbers
    /// must add its own separators.
    /// </summary>
    public string[] hAnos = new string[] { "years", "años" };
    public string[] hMeses = new string[] { "months", "meses" };
    public string[] hY = new string[] { "and", "y" };
    public string[] hDias = new string[] { "days", "días" };
}
