/*
 * Button handlers that load a scene, quit, store a chosen language through the data controller, or
 * replace the current card with a new one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonScript : MonoBehaviour
{
    public void CargarEscena(string escena)
    {
        SceneManager.LoadScene(escena);
    }
    public void SalirApp()
    {
        Application.Quit();
    }

    public void CambiarIdiomaEnInicio(int idioma)
    {
        GameObject.Find("ControladorDeDatos").GetComponent<GameData>().GuardarIdioma(idioma);
		SceneManager.LoadScene("InicioJuego");
    }
    public void CambiarIdiomaEnOpciones(int idioma)
    {
        GameObject.Find("ControladorDeDatos").GetComponent<GameData>().GuardarIdioma(idioma);
    }

    public void NuevaCartaRandom()
    {
        // The current card is destroyed first, then the game controller creates its replacement.
        Destroy(GameObject.Find("ControladorDeJuego").GetComponent<ControladorJuego>().cartaActual);
        GameObject.Find("ControladorDeJuego").GetComponent<ControladorJuego>().CrearNuevaCarta();
    }
}
