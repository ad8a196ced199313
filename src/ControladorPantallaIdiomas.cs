/*
 * Drives the language-picker screen: it adapts two buttons to a 720-pixel-wide screen, shows the
 * title in the stored language, and on a button press saves the new choice through the persistent
 * data object and returns to the options scene, as Escape also does.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class ControladorPantallaIdiomas : MonoBehaviour
{
    public GameObject titulo;
    public GameObject bIngles;
    public GameObject bEspanol;
    public GameObject bFrances;
    public GameObject bRuso;
    public GameObject bAleman;
    public GameObject bItaliano;
    GameObject controlIdiomas;
    int idiomaElegido;

    // Start is called before the first frame update
    void Start()
    {
        if(Screen.width == 720)
        {
            bIngles.transform.localScale = new Vector3(0.72f, 0.72f, 1);
            bEspanol.transform.localScale = new Vector3(0.72f, 0.72f, 1);
        }

        // A stored language of 0 means none chosen yet, so the title keeps its scene text;
        // otherwise the 1-based value is shifted down by one to index the per-language string
        // arrays.
        if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma != 0)
        {
            controlIdiomas = GameObject.Find("ControladorDeIdiomas");
            idiomaElegido = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma - 1;
            titulo.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().iTitulo[idiomaElegido];
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Opciones");
        }
    }

    /// <summary>
    /// Stores the given value as-is through GuardarIdioma before loading the options scene, which
    /// ends this screen.
    /// </summary>
    public void CambiarIdioma(int idiomaNuevo)
    {
        GameObject.Find("ControladorDeDatos").GetComponent<GameData>().GuardarIdioma(idiomaNuevo);
        SceneManager.LoadScene("Opciones");
    }
}
