/*
 * Keeps one background AudioSource alive across scene loads and rotates it through three clips,
 * starting from a clip picked by the current minute.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Musica : MonoBehaviour
{
    public AudioSource miAudiosource;
    public AudioClip cancion1, cancion2, cancion3;
    private int contador;

    void Awake()
    {//FUNCIÓN QUE SE EJECUTA ANTES DE EL START

        DontDestroyOnLoad(this.gameObject);//HACE QUE ESTE OBJETO NO SEA DESTRUIDO AL CAMBIAR DE ESCENA

        // Minute 27 starts on cancion3 and is tested before parity. Other even minutes start on
        // cancion1, and odd minutes start on cancion2.
        if (System.DateTime.Now.Minute == 27)
        {
            miAudiosource.clip = cancion3;
            contador = 3;
        }
        else if (System.DateTime.Now.Minute % 2 == 0)
        {
            miAudiosource.clip = cancion1;
            contador = 1;
        }
        else
        {
            miAudiosource.clip = cancion2;
            contador = 2;
        }

        if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().musicOn)
        {
            miAudiosource.Play();
        }
    }

    void Update()
    {
        // When music is on and the source has ended or been stopped, contador moves the cycle 1,
        // 2, 3, 1 and the next clip plays. While music is off, nothing advances.
        if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().musicOn && miAudiosource.isPlaying == false)
        {
            if (contador == 1)
            {
                miAudiosource.clip = cancion2;
                contador = 2;
            }
            else if (contador == 2)
            {
                miAudiosource.clip = cancion3;
                contador = 3;
            }
            else if (contador == 3)
            {
                miAudiosource.clip = cancion1;
                contador = 1;
            }
            miAudiosource.Play();
        }
    }
}
