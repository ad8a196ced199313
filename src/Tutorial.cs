/*
 * Drives the tutorial scene. Start sizes the four tutorial screens for two specific resolutions
 * and fills their labels from the Idiomas component on ControladorDeIdiomas, choosing the language
 * from the GameData on ControladorDeDatos. Buttons then call CargarPantalla to step through
 * screens 2 to 4. One of the two exit methods marks the tutorial as seen and loads either the game
 * scene or the options scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class Tutorial : MonoBehaviour
{
    /// <summary>
    /// The four screens; pantalla1 and tTitulo are hidden by any CargarPantalla call.
    /// </summary>
    public GameObject pantalla1;
    public GameObject pantalla2;
    public GameObject pantalla3;
    public GameObject pantalla4;
    public GameObject tTitulo;
    /// <summary>
    /// Text objects that Start fills; each needs a TextMeshProUGUI component, or the GetComponent
    /// call returns null and the assignment throws.
    /// </summary>
    public GameObject tp1;
    public GameObject tp21;
    public GameObject tp22;
    public GameObject tp23;
    public GameObject tp31;
    public GameObject tp32;
    public GameObject tp41;
    public GameObject tp42;

    private GameObject controlIdiomas;
    /// <summary>
    /// Zero-based index into the Idiomas arrays, derived from GameData.idioma in Start.
    /// </summary>
    private int idiomaElegido;

    
    private void Start()
    {
        // Only a 720-pixel-wide screen or a 1440x2960 screen changes the scale; at any other
        // resolution the screens keep the scale set in the scene. The 1440x2960 case enlarges x
        // and y by 1.3 but leaves z at 1.
        if (Screen.width == 720)
        {
            pantalla1.transform.localScale = new Vector3(0.63f, 0.63f, 0.63f);
            pantalla2.transform.localScale = new Vector3(0.63f, 0.63f, 0.63f);
            pantalla3.transform.localScale = new Vector3(0.63f, 0.63f, 0.63f);
            pantalla4.transform.localScale = new Vector3(0.63f, 0.63f, 0.63f);
        }
        else if (Screen.width == 1440 && Screen.height == 2960)
        {
            pantalla1.transform.localScale = new Vector3(1.3f, 1.3f, 1f);
            pantalla2.transform.localScale = new Vector3(1.3f, 1.3f, 1f);
            pantalla3.transform.localScale = new Vector3(1.3f, 1.3f, 1f);
            pantalla4.transform.localScale = new Vector3(1.3f, 1.3f, 1f);
        }
        
        
        // idioma 0 and idioma 1 both select index 0; otherwise the index is idioma minus 1, so
        // idioma 3 reads the third entry of each array. Both branches assign the same labels and
        // differ only in that index.
        if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma != 0)
        {
            controlIdiomas = GameObject.Find("ControladorDeIdiomas");
            idiomaElegido = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma - 1;
            
            tTitulo.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().tTitulo[idiomaElegido];
            tp1.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().tP1T1b[idiomaElegido];
            tp21.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().tP2T1[idiomaElegido];
            tp22.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().tP2T2b[idiomaElegido];
            tp23.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().tP2T3[idiomaElegido];
            tp31.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().tP3T1b[idiomaElegido];
            tp32.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().tP3T2[idiomaElegido];
            tp41.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().tP4T1[idiomaElegido];
            tp42.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().tP4T2[idiomaElegido];
        }
        else
        {
            controlIdiomas = GameObject.Find("ControladorDeIdiomas");
            idiomaElegido = 0;

            tTitulo.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().tTitulo[idiomaElegido];
            tp1.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().tP1T1b[idiomaElegido];
            tp21.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().tP2T1[idiomaElegido];
            tp22.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().tP2T2b[idiomaElegido];
            tp23.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().tP2T3[idiomaElegido];
            tp31.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().tP3T1b[idiomaElegido];
            tp32.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().tP3T2[idiomaElegido];
            tp41.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().tP4T1[idiomaElegido];
            tp42.GetComponent<TextMeshProUGUI>().text = controlIdiomas.GetComponent<Idiomas>().tP4T2[idiomaElegido];
        }
    }

    public void CargarPantalla(int pantalla)
    {
        // Every call hides the first screen and the title, whatever step is requested.
        pantalla1.SetActive(false);
        tTitulo.SetActive(false);

        // Each branch hides only the screen just before it, so screens show one at a time when
        // steps come in the order 2, 3, 4. Any value other than 2 or 3, including 1, falls to the
        // last branch and shows pantalla4.
        if(pantalla == 2){
            pantalla2.SetActive(true);
        }else if(pantalla == 3){
            pantalla2.SetActive(false);
            pantalla3.SetActive(true);
        }else{
            pantalla3.SetActive(false);
            pantalla4.SetActive(true);
        }
    }
    
    public void SalirTutorial()
    {
        // The flag changes only in memory here and no SaveGame call follows, so it reaches the
        // file with the next save made through GameData.
        if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tutorialVisto == 0){
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tutorialVisto = 1;
        }

        // The flag set above is still there in the next scene because GameData's object was marked
        // DontDestroyOnLoad in its Awake.
        SceneManager.LoadScene("Juego");
    }
    
    public void SalirTutorialOpciones()
    {
        if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tutorialVisto == 0){
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tutorialVisto = 1;
        }
        
        // Same steps as SalirTutorial, but returns to the options scene.
        SceneManager.LoadScene("Opciones");
    }
}
