/*
 * Survives scene loads, overwrites two text entries of card 80 in the shared card table, then
 * saves the game.
 */
using UnityEngine;

public class Actualizaciones : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
		
		GameObject.Find("ControladorDeDatos").GetComponent<GameData>().cartas[80,2] = "I don't see why not";
        GameObject.Find("ControladorDeDatos").GetComponent<GameData>().cartas[80,3] = "No way";
        GameObject.Find("ControladorDeDatos").GetComponent<GameData>().GuardarPartida();
    }
}
