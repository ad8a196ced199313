/*
 * Start menu: shrinks and spreads its three buttons on 720-wide screens, localizes the exit
 * prompt, opens it on Escape, and starts either the tutorial or the game depending on whether the
 * tutorial has been seen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class ControladorEmpezarPartida : MonoBehaviour
{
    public GameObject boton1;
    public GameObject boton2;
    public GameObject boton3;
    public GameObject mensajeSalir;
    public GameObject textoSalir;
    public GameObject siSalir;
    public GameObject noSalir;
    GameObject controlIdiomas;
    int idiomaElegido;

    // Start is called before the first frame update
    void Start()
    {
        // On 720-wide screens the buttons shrink to 0.63, and the second and third sit 180 units
        // either side of centre at height 234.
        if (Screen.width == 720)
        {
            boton1.transform.localScale = new Vector3(0.63F, 0.63F, 1);
            boton2.transform.localScale = new Vector3(0.63F, 0.63F, 1);
            boton3.transform.localScale = new Vector3(0.63F, 0.63F, 1);
            
            boton1.GetComponent<RectTransform>().anchoredPosition = new Vector3(boton1.GetComponent<RectTransform>().anchoredPosition.x, 234, 0);
            boton2.GetComponent<RectTransform>().anchoredPosition = new Vector3(180, 234, 0);
            boton3.GetComponent<RectTransform>().anchoredPosition = new Vector3(-180, 234, 0);
        }

        else if (Screen.width == 1440 && Screen.height == 2960)
        {
        }
		
		// The exit prompt texts are replaced only when a language is stored; otherwise the scene's
		// own texts stay.
		if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma != 0)
        {
            controlIdiomas = GameObject.Find("ControladorDeIdiomas");
            idiomaElegido = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma - 1;
            textoSalir.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().gMensajeSalir[idiomaElegido];
            siSalir.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().gSi[idiomaElegido];
            noSalir.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().gNo[idiomaElegido];
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Escape only opens the prompt; quitting waits for ConfirmarSalir.
        if (Input.GetKeyDown(KeyCode.Escape))
            mensajeSalir.SetActive(true);
    }
    
    public void EmpezarPartida()
    {
        // A tutorialVisto of 0 sends the player to the tutorial first; any other value goes
        // straight to the game.
        if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tutorialVisto == 0)
            SceneManager.LoadScene("Tutorial");
        else
            SceneManager.LoadScene("Juego");
    }
    public void ConfirmarSalir()
    {
        Application.Quit();
    }
    /// <summary>
    /// Closing the prompt leaves the menu as it was.
    /// </summary>
    public void CancelarSalir()
    {
        mensajeSalir.SetActive(false);
    }
}
