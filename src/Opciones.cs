/*
 * Runs the options screen. Start scales the panel for two screen sizes, fills every label from the
 * Idiomas component in the chosen language, and shows the on or off button that matches the music
 * and sound flags in GameData. The music and sound buttons flip those flags through GameData and
 * swap which button of each pair is visible. The music toggle also stops or starts the AudioSource
 * on the persistent Musica object. Escape loads the InicioJuego scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class Opciones : MonoBehaviour
{
    public GameObject packOpciones, botonHome;
    public GameObject botonMusicOn, botonMusicOff, botonSoundOn, botonSoundOff;

    public GameObject tituloOpciones, txtMusica, txtSonido, txtIdioma, txtTutorial, txtCreditos, txtMasJuegos;
    GameObject controlIdiomas;
    /// <summary>
    /// Index into the Idiomas string arrays, set to one less than GameData.idioma.
    /// </summary>
    int idiomaElegido;

    /// <summary>
    /// The flag changes before the AudioSource is touched, so once music is off, Musica.Update
    /// stops restarting playback. Turning music back on plays whatever clip Musica last assigned.
    /// </summary>
    public void BotonMusic()
    {
        if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().musicOn)
        {
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().DesactivarMusica();
            GameObject.Find("Musica").GetComponent<Musica>().miAudiosource.Stop();
            botonMusicOn.SetActive(false);
            botonMusicOff.SetActive(true);
        }
        else
        {
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ActivarMusica();
            GameObject.Find("Musica").GetComponent<Musica>().miAudiosource.Play();
            botonMusicOff.SetActive(false);
            botonMusicOn.SetActive(true);
        }
    }

    /// <summary>
    /// Only the soundOn flag and the two buttons change here. Sound effects elsewhere read soundOn
    /// when they play, as Muerte does in its Start.
    /// </summary>
    public void BotonSound()
    {
        if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().soundOn)
        {
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().DesactivarSonido();
            botonSoundOn.SetActive(false);
            botonSoundOff.SetActive(true);
        }
        else
        {
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ActivarSonido();
            botonSoundOff.SetActive(false);
            botonSoundOn.SetActive(true);
        }
    }

    /// <summary>
    /// Opens an external store listing through the platform's URL handler.
    /// </summary>
    public void AbrirJuegosBrarodor()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Brarodor");
    }
    void Start()
    {

        // Logs columns 2 and 3 of row 80 of GameData.cartas, so cartas needs at least 81 rows and
        // 4 columns or this line throws.
        Debug.Log("Las respuestas de 80 son: " + GameObject.Find("ControladorDeDatos").GetComponent<GameData>().cartas[80, 2] + "/" + GameObject.Find("ControladorDeDatos").GetComponent<GameData>().cartas[80, 3]);

        // Only width 720 or exactly 1440x2960 change the panel and home button; other screens keep
        // the scene layout.
        if (Screen.width == 720)
        {
            packOpciones.transform.localScale = new Vector3(0.72f, 0.72f, 1);
            packOpciones.GetComponent<RectTransform>().anchoredPosition = new Vector3(packOpciones.GetComponent<RectTransform>().anchoredPosition.x, -720, 0);
            botonHome.GetComponent<RectTransform>().sizeDelta = new Vector2(225, 225);
            botonHome.GetComponent<RectTransform>().anchoredPosition = new Vector3(botonHome.GetComponent<RectTransform>().anchoredPosition.x, 117, 0);
        }
        else if (Screen.width == 1440 && Screen.height == 2960)
        {
            packOpciones.transform.localScale = new Vector3(1.3f, 1.3f, 1);
            packOpciones.GetComponent<RectTransform>().anchoredPosition = new Vector3(packOpciones.GetComponent<RectTransform>().anchoredPosition.x, -1200, 0);
            botonHome.GetComponent<RectTransform>().sizeDelta = new Vector2(360, 360);
            botonHome.GetComponent<RectTransform>().anchoredPosition = new Vector3(botonHome.GetComponent<RectTransform>().anchoredPosition.x, 270, 0);
            tituloOpciones.GetComponent<TextMeshProUGUI>().fontSize = 135;
        }

        // idioma 1 and above reads index idioma - 1 of each Idiomas array, so idioma 3 reads index
        // 2. idioma 0 takes the else branch and reads index 0, the same text as idioma 1.
        if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma != 0)
        {
            controlIdiomas = GameObject.Find("ControladorDeIdiomas");
            idiomaElegido = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma - 1;

            tituloOpciones.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().oTitulo[idiomaElegido];
            txtMusica.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().oMusica[idiomaElegido];
            txtSonido.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().oSonido[idiomaElegido];
            txtIdioma.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().oIdioma[idiomaElegido];
            txtTutorial.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().oTutorial[idiomaElegido];
            txtCreditos.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().oCreditos[idiomaElegido];
            txtMasJuegos.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().oMasJuegos[idiomaElegido];
        }
        else
        {
            controlIdiomas = GameObject.Find("ControladorDeIdiomas");
            idiomaElegido = 0;

            tituloOpciones.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().oTitulo[idiomaElegido];
            txtMusica.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().oMusica[idiomaElegido];
            txtSonido.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().oSonido[idiomaElegido];
            txtIdioma.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().oIdioma[idiomaElegido];
            txtTutorial.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().oTutorial[idiomaElegido];
            txtCreditos.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().oCreditos[idiomaElegido];
            txtMasJuegos.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().oMasJuegos[idiomaElegido];
        }


        // Start only turns on the matching button of each pair and never turns the other one off.
        if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().musicOn)
        {
            Debug.Log("La música está activada");
            botonMusicOn.SetActive(true);
        }
        else
        {
            Debug.Log("La música está desactivada");
            botonMusicOff.SetActive(true);
        }

        if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().soundOn)
        {
            Debug.Log("El sonido está activado");
            botonSoundOn.SetActive(true);
        }
        else
        {
            Debug.Log("El sonido está desactivado");
            botonSoundOff.SetActive(true);
        }

    }

    /// <summary>
    /// Unity also reports the Android back button as KeyCode.Escape, so either one loads the
    /// InicioJuego scene.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("InicioJuego");
        }
    }

}
