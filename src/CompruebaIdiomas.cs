/*
 * Language-choice screen check: on 720-pixel-wide screens it shrinks the English and Spanish
 * buttons, then either jumps to the start scene when a language is already stored or shows those
 * two buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CompruebaIdiomas : MonoBehaviour
{
    public GameObject bIngles;
    public GameObject bEspanol;
    public GameObject bFrances;
    public GameObject bRuso;
    public GameObject bAleman;
    public GameObject bItaliano;

    void Start()
    {
        if (Screen.width == 720)
        {
            bIngles.transform.localScale = new Vector3(0.72F, 0.72F, 1);
            bEspanol.transform.localScale = new Vector3(0.72F, 0.72F, 1);
        }

        // A stored value of 0 means no language has been picked yet.
        if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma != 0)
        {
            SceneManager.LoadScene("InicioJuego");
        }
        else
        {
            bIngles.SetActive(true);
            bEspanol.SetActive(true);
        }
    }
}
