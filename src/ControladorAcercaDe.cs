/*
 * About screen: scales and places its two panels for two specific resolutions, then fills the
 * title and texts from the Idiomas tables in the stored language, falling back to the first entry.
 * Escape returns to Opciones, and CargarPantalla swaps the first panel and logo for the second.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class ControladorAcercaDe : MonoBehaviour
{
    public GameObject tituloAcercaDe;
    public GameObject textoAcercaDe;
    public GameObject textoAcercaDe2;
    public GameObject pantalla1;
    public GameObject pantalla2;
    public GameObject logo;
    GameObject controlIdiomas;
    int idiomaElegido;

    // Start is called before the first frame update
    void Start()
    {
        // Fixed layout values exist only for 720-wide screens and for 1440 by 2960; other sizes
        // keep the scene's own layout.
        if (Screen.width == 720)
        {
            pantalla1.transform.localScale = new Vector3(0.63F, 0.63F, 1);
            pantalla1.GetComponent<RectTransform>().anchoredPosition = new Vector3(pantalla1.GetComponent<RectTransform>().anchoredPosition.x, 610, 0);
            pantalla2.transform.localScale = new Vector3(0.63F, 0.63F, 1);
            pantalla2.GetComponent<RectTransform>().anchoredPosition = new Vector3(pantalla1.GetComponent<RectTransform>().anchoredPosition.x, 610, 0);
        }
        else if (Screen.width == 1440 && Screen.height == 2960)
        {
            pantalla1.transform.localScale = new Vector3(1.25F, 1.25F, 1);
            pantalla1.GetComponent<RectTransform>().anchoredPosition = new Vector3(pantalla1.GetComponent<RectTransform>().anchoredPosition.x, 1224, 0);
            pantalla2.transform.localScale = new Vector3(1.25F, 1.25F, 1);
            pantalla2.GetComponent<RectTransform>().anchoredPosition = new Vector3(pantalla1.GetComponent<RectTransform>().anchoredPosition.x, 1224, 0);
        }

        if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma != 0)
        {
            controlIdiomas = GameObject.Find("ControladorDeIdiomas");
            // idioma is stored counting from 1, so idioma 2 reads index 1 of each language array.
            idiomaElegido = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma - 1;
            tituloAcercaDe.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().aTitulo[idiomaElegido];
            textoAcercaDe.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().aTexto3a[idiomaElegido];
            textoAcercaDe2.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().aTexto3c[idiomaElegido] + " © " + System.DateTime.Now.Year;
        }
        else
        {
            controlIdiomas = GameObject.Find("ControladorDeIdiomas");
            // With no stored language the first entry of each array is used.
            idiomaElegido = 0;
            tituloAcercaDe.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().aTitulo[idiomaElegido];
            textoAcercaDe.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().aTexto3a[idiomaElegido];
            textoAcercaDe2.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().aTexto3c[idiomaElegido] + " © " + System.DateTime.Now.Year;

        }
    }

    // Update is called once per frame
    void Update()
    {
        // Escape, which Unity also reports for the Android back button, goes back to the options
        // scene.
        if (Input.GetKeyDown(KeyCode.Escape))
            SceneManager.LoadScene("Opciones");
    }
    
    /// <summary>
    /// Hides the first panel and logo and shows the second; nothing here shows them again.
    /// </summary>
    public void CargarPantalla()
    {
        pantalla1.SetActive(false);
        logo.SetActive(false);
        pantalla2.SetActive(true);
    }
}
