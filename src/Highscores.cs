/*
 * Builds the high-score and progress screen once on start: it fits the layout to two specific
 * resolutions, fills the labels in the stored language, ranks up to three saved scores by days and
 * writes them as years, months and days, then counts seen cards, characters, failures and events
 * into "seen/total" labels. All figures are read from the object named ControladorDeDatos and all
 * texts from ControladorDeIdiomas, both looked up by name. The language index must be set before
 * any day conversion, since ConvertirDias reads it. Escape returns to the InicioJuego scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class Highscores : MonoBehaviour
{
    public GameObject tituloHighscore;
    public GameObject tituloProgreso;
    public GameObject progresoPersonajes;
    public GameObject progresoCartas;
    public GameObject progresoEventos;
    public GameObject progresoFracasos;
    /// <summary>
    /// Language source and 0-based language index, set in Start and read afterwards by
    /// ConvertirDias.
    /// </summary>
    GameObject controlIdiomas;
    int idiomaElegido;

    public GameObject packHighscore;
    /// <summary>
    /// Number of high-score rows whose name is not "0"; starts at 0 and is counted once in Start.
    /// </summary>
    int highscoresEncontrados;

    public GameObject botonHome;

    public GameObject boxH1;
    public GameObject boxH2;
    public GameObject boxH3;
    public GameObject nH1;
    public GameObject nH2;
    public GameObject nH3;
    public GameObject dH1;
    public GameObject dH2;
    public GameObject dH3;
    /// <summary>
    /// Day counts parsed from the second column of the three high-score rows, kept in stored order
    /// before ranking.
    /// </summary>
    int pH1;
    int pH2;
    int pH3;
    string nombreH1;
    string nombreH2;
    string nombreH3;
    /// <summary>
    /// Progress counters accumulated from 0 in Start; each pair gives the numerator and denominator
    /// of one "seen/total" label.
    /// </summary>
    int cantidadCartas;
    int cantidadCartasVistas;
    int cantidadPersonajes;
    int cantidadPersonajesReales;
    int cantidadPersonajesVistos;
    int cantidadFracasos;
    int cantidadFracasosVistos;
    int cantidadEventos;
    int cantidadEventosVistos;

    public GameObject nPersonajes;
    public GameObject nCartas;
    public GameObject nEventos;
    public GameObject nFracasos;
    // Start is called before the first frame update
    void Start()
    {
        // Only a screen exactly 720 wide, or exactly 1440 by 2960, gets resized elements; every
        // other resolution keeps the scene's layout. The anchored-position changes keep the
        // current x and replace only y.
        if(Screen.width == 720)
        {
            botonHome.GetComponent<RectTransform>().sizeDelta = new Vector2(225, 225);
            botonHome.GetComponent<RectTransform>().anchoredPosition = new Vector3(botonHome.GetComponent<RectTransform>().anchoredPosition.x, 117, 0);
            tituloHighscore.GetComponent<TextMeshProUGUI>().fontSize = 72;
            packHighscore.transform.localScale = new Vector3(.63f, .63f, 1);
            packHighscore.GetComponent<RectTransform>().anchoredPosition = new Vector3(packHighscore.GetComponent<RectTransform>().anchoredPosition.x, -657, 0);

        }
        else if(Screen.width == 1440 && Screen.height == 2960)
        {
            packHighscore.transform.localScale = new Vector3(1.3f, 1.3f, 1f);
            packHighscore.GetComponent<RectTransform>().anchoredPosition = new Vector3(packHighscore.GetComponent<RectTransform>().anchoredPosition.x, -1300, 0);
            tituloHighscore.GetComponent<TextMeshProUGUI>().fontSize = 135;
            botonHome.GetComponent<RectTransform>().sizeDelta = new Vector2(360, 360);
            botonHome.GetComponent<RectTransform>().anchoredPosition = new Vector3(botonHome.GetComponent<RectTransform>().anchoredPosition.x, 270, 0);
        }

        // A stored language of 0 means none chosen, and this screen then falls back to index 0;
        // otherwise the stored value is 1-based. Each name label first gets the no-data text,
        // which stays for any slot the ranking below does not fill.
        if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma != 0)
        {
            controlIdiomas = GameObject.Find("ControladorDeIdiomas");
            idiomaElegido = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma - 1;
            tituloHighscore.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().hTitulo2[idiomaElegido];
            tituloProgreso.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().hProgreso[idiomaElegido];
            progresoPersonajes.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().hPjDesbloqueados[idiomaElegido];
            progresoCartas.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().hCartasVistas[idiomaElegido];
            progresoEventos.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().hEventosDescubiertos2[idiomaElegido];
            progresoFracasos.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().hFracasosSufridos[idiomaElegido];
            nH1.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().hNoDatos[idiomaElegido];
            nH2.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().hNoDatos[idiomaElegido];
            nH3.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().hNoDatos[idiomaElegido];

        }
        else
        {
            controlIdiomas = GameObject.Find("ControladorDeIdiomas");
            idiomaElegido = 0;
            tituloHighscore.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().hTitulo2[idiomaElegido];
            tituloProgreso.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().hProgreso[idiomaElegido];
            progresoPersonajes.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().hPjDesbloqueados[idiomaElegido];
            progresoCartas.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().hCartasVistas[idiomaElegido];
            progresoEventos.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().hEventosDescubiertos2[idiomaElegido];
            progresoFracasos.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().hFracasosSufridos[idiomaElegido];
            nH1.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().hNoDatos[idiomaElegido];
            nH2.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().hNoDatos[idiomaElegido];
            nH3.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().hNoDatos[idiomaElegido];

        }

        // Each high-score row holds a name in column 0 and a day count in column 1. int.Parse
        // throws if a day field is not an integer, and it runs for all three rows, empty slots
        // included.
        nombreH1 = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[0,0];
        nombreH2 = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[1,0];
        nombreH3 = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[2,0];
        pH1 = int.Parse(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[0,1]);
        pH2 = int.Parse(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[1,1]);
        pH3 = int.Parse(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[2,1]);
        // A slot is treated as empty only when its name is "0"; the day value plays no part in
        // this count.
        if(nombreH1 != "0")
        {
            highscoresEncontrados = highscoresEncontrados + 1;
        }

        if(nombreH2 != "0")
        {
            highscoresEncontrados = highscoresEncontrados + 1;
        }

        if(nombreH3 != "0")
        {
            highscoresEncontrados = highscoresEncontrados + 1;
        }

        // With all three present, the six orderings are tried in turn and the first whose chain of
        // >= holds is shown, highest days first; ties go to the earlier branch. Example: 10, 40
        // and 25 days fail the first three tests and match the fourth, giving rows 2, 3, 1.
        if (highscoresEncontrados == 3)
        {
            if(pH1 >= pH2 && pH2 >= pH3)
            {
                nH1.GetComponent<TextMeshProUGUI>().text = nombreH1;
                dH1.GetComponent<TextMeshProUGUI>().text = ConvertirDias(pH1);

                nH2.GetComponent<TextMeshProUGUI>().text = nombreH2;
                dH2.GetComponent<TextMeshProUGUI>().text = ConvertirDias(pH2);

                nH3.GetComponent<TextMeshProUGUI>().text = nombreH3;
                dH3.GetComponent<TextMeshProUGUI>().text = ConvertirDias(pH3);
            }
            else if(pH1 >= pH3 && pH3 >= pH2)
            {
                nH1.GetComponent<TextMeshProUGUI>().text = nombreH1;
                dH1.GetComponent<TextMeshProUGUI>().text = ConvertirDias(pH1);

                nH2.GetComponent<TextMeshProUGUI>().text = nombreH3;
                dH2.GetComponent<TextMeshProUGUI>().text = ConvertirDias(pH3);

                nH3.GetComponent<TextMeshProUGUI>().text = nombreH2;
                dH3.GetComponent<TextMeshProUGUI>().text = ConvertirDias(pH2);
            }
            else if(pH2 >= pH1 && pH1 >= pH3)
            {
                nH1.GetComponent<TextMeshProUGUI>().text = nombreH2;
                dH1.GetComponent<TextMeshProUGUI>().text = ConvertirDias(pH2);

                nH2.GetComponent<TextMeshProUGUI>().text = nombreH1;
                dH2.GetComponent<TextMeshProUGUI>().text = ConvertirDias(pH1);

                nH3.GetComponent<TextMeshProUGUI>().text = nombreH3;
                dH3.GetComponent<TextMeshProUGUI>().text = ConvertirDias(pH3);
            }
            else if(pH2 >= pH3 && pH3 >= pH1)
            {
                nH1.GetComponent<TextMeshProUGUI>().text = nombreH2;
                dH1.GetComponent<TextMeshProUGUI>().text = ConvertirDias(pH2);

                nH2.GetComponent<TextMeshProUGUI>().text = nombreH3;
                dH2.GetComponent<TextMeshProUGUI>().text = ConvertirDias(pH3);

                nH3.GetComponent<TextMeshProUGUI>().text = nombreH1;
                dH3.GetComponent<TextMeshProUGUI>().text = ConvertirDias(pH1);
            }
            else if(pH3 >= pH1 && pH1 >= pH2)
            {
                nH1.GetComponent<TextMeshProUGUI>().text = nombreH3;
                dH1.GetComponent<TextMeshProUGUI>().text = ConvertirDias(pH3);

                nH2.GetComponent<TextMeshProUGUI>().text = nombreH1;
                dH2.GetComponent<TextMeshProUGUI>().text = ConvertirDias(pH1);

                nH3.GetComponent<TextMeshProUGUI>().text = nombreH2;
                dH3.GetComponent<TextMeshProUGUI>().text = ConvertirDias(pH2);
            }
            else if(pH3 >= pH2 && pH2 >= pH1)
            {
                nH1.GetComponent<TextMeshProUGUI>().text = nombreH3;
                dH1.GetComponent<TextMeshProUGUI>().text = ConvertirDias(pH3);

                nH2.GetComponent<TextMeshProUGUI>().text = nombreH2;
                dH2.GetComponent<TextMeshProUGUI>().text = ConvertirDias(pH2);

                nH3.GetComponent<TextMeshProUGUI>().text = nombreH1;
                dH3.GetComponent<TextMeshProUGUI>().text = ConvertirDias(pH1);
            }
            
        }
        else if(highscoresEncontrados == 2)
        {
            if(pH1 >= pH2)
            {
                nH1.GetComponent<TextMeshProUGUI>().text = nombreH1;
                dH1.GetComponent<TextMeshProUGUI>().text = ConvertirDias(pH1);

                nH2.GetComponent<TextMeshProUGUI>().text = nombreH2;
                dH2.GetComponent<TextMeshProUGUI>().text = ConvertirDias(pH2);

            }
            else
            {
                nH1.GetComponent<TextMeshProUGUI>().text = nombreH2;
                dH1.GetComponent<TextMeshProUGUI>().text = ConvertirDias(pH2);

                nH2.GetComponent<TextMeshProUGUI>().text = nombreH1;
                dH2.GetComponent<TextMeshProUGUI>().text = ConvertirDias(pH1);

            }
        }
        else if(highscoresEncontrados == 1)
        {
            nH1.GetComponent<TextMeshProUGUI>().text = nombreH1;
            dH1.GetComponent<TextMeshProUGUI>().text = ConvertirDias(pH1);
        }

        // 29 is the column count of the card table; a card counts as seen when column 27 holds
        // "1". The loop walks rows 0 up to the counted length, so uncounted marker rows have to
        // follow all real ones.
        cantidadCartas = LongitudArray(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().cartas, 29);
        for(int i = 0; i < cantidadCartas; i++)
        {
            if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().cartas[i,27] == "1")
            {
                cantidadCartasVistas = cantidadCartasVistas + 1;
            }
        }

        // Rows whose column 2 is "5" are left out of both the total and the seen count; the rest
        // count as seen when column 3 is "1". Example: 20 rows with two of type "5" give a
        // denominator of 18.
        cantidadPersonajes = LongitudArray(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes,9);
        for (int j = 0; j < cantidadPersonajes; j++)
        {
            if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[j,2] != "5")
            {
                cantidadPersonajesReales = cantidadPersonajesReales + 1;
            }
            if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[j,3] == "1" && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[j,2] != "5")
            {
                cantidadPersonajesVistos = cantidadPersonajesVistos + 1;
            }
        }

        // Row 16 of the failure table is never counted as seen, and the total is lowered by one
        // after the loop so it is left out of the denominator as well.
        cantidadFracasos = LongitudArray(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().fracasos,13);
        for(int k = 0; k < cantidadFracasos; k++)
        {
            if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().fracasos[k, 2] == "1" && k != 16)
            {
                cantidadFracasosVistos = cantidadFracasosVistos + 1;
            }
        }
        cantidadFracasos = cantidadFracasos - 1;

        // The event total is fixed at eight, one per tengoObjeto field; an event counts as found
        // when its field is at least 1.
        cantidadEventos = 8;
        if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto1 >= 1)
        {
            cantidadEventosVistos = cantidadEventosVistos + 1;
        }
        if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto2 >= 1)
        {
            cantidadEventosVistos = cantidadEventosVistos + 1;
        }
        if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto3 >= 1)
        {
            cantidadEventosVistos = cantidadEventosVistos + 1;
        }
        if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto4 >= 1)
        {
            cantidadEventosVistos = cantidadEventosVistos + 1;
        }
        if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto5 >= 1)
        {
            cantidadEventosVistos = cantidadEventosVistos + 1;
        }
        if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto6 >= 1)
        {
            cantidadEventosVistos = cantidadEventosVistos + 1;
        }
        if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto7 >= 1)
        {
            cantidadEventosVistos = cantidadEventosVistos + 1;
        }
        if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto8 >= 1)
        {
            cantidadEventosVistos = cantidadEventosVistos + 1;
        }

        // Each label reads seen over total, for example "7/18".
        nPersonajes.GetComponent<TextMeshProUGUI>().text = "" + cantidadPersonajesVistos + "/" + cantidadPersonajesReales + "";
        nCartas.GetComponent<TextMeshProUGUI>().text = "" + cantidadCartasVistas + "/" + cantidadCartas + "";
        nEventos.GetComponent<TextMeshProUGUI>().text = "" + cantidadEventosVistos + "/" + cantidadEventos + "";
        nFracasos.GetComponent<TextMeshProUGUI>().text = "" + cantidadFracasosVistos + "/" + cantidadFracasos + "";
    }

    // Update is called once per frame
    void Update()
    {
        // Escape is also what Unity reports for the Android back button, so either one leaves this
        // screen.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("InicioJuego");
        }
    }
    
    /// <summary>
    /// Turns a day count into text using 365-day years and 30-day months, with unit words taken
    /// from the language arrays at idiomaElegido. Example: 400 days leaves a remainder of 35,
    /// giving 1 year, 1 month and 5 days; 370 days skips months and gives 1 year and 5 days; 45
    /// days gives 1 month and 15 days; under 30, including 0, only days are shown.
    /// </summary>
    string ConvertirDias(int dias)
    {
        string respuesta = "";

        
        if(dias >= 365)
        {
            respuesta = "" + (dias / 365) + " " + controlIdiomas.GetComponent<Idiomas>().hAnos[idiomaElegido];
            if((dias % 365) >= 30)
            {
                respuesta = respuesta + ", " + ((dias % 365) / 30) + " " + controlIdiomas.GetComponent<Idiomas>().hMeses[idiomaElegido] + " " + controlIdiomas.GetComponent<Idiomas>().hY[idiomaElegido] + " " + ((dias % 365) % 30) + " " + controlIdiomas.GetComponent<Idiomas>().hDias[idiomaElegido];
            }
            else
            {
                respuesta = respuesta + " " + controlIdiomas.GetComponent<Idiomas>().hY[idiomaElegido] + " " + (dias % 365) + " " + controlIdiomas.GetComponent<Idiomas>().hDias[idiomaElegido];
            }
        }
        else if(dias >= 30)
        {
            respuesta = "" + (dias / 30) + " " + controlIdiomas.GetComponent<Idiomas>().hMeses[idiomaElegido] + " " + controlIdiomas.GetComponent<Idiomas>().hY[idiomaElegido] + " " + (dias % 30) + " " + controlIdiomas.GetComponent<Idiomas>().hDias[idiomaElegido];
        }
        else
        {
            respuesta = "" + dias + " " + controlIdiomas.GetComponent<Idiomas>().hDias[idiomaElegido];
        }

        return respuesta;
    }

    /// <summary>
    /// Counts the rows of a table whose first field is not "0990", skipping such rows without
    /// stopping. The row count is Length divided by campos, so campos must equal the table's second
    /// dimension, or rows are missed or indexed past the end.
    /// </summary>
    int LongitudArray(string[,] elArray, int campos)
    {
        int acu = 0;

        for(int i = 0; i < (elArray.Length / campos); i++)
        {
            if(elArray[i,0] != "0990")
            {
                acu = acu + 1;
            }
        }

        return acu;
    }
}
