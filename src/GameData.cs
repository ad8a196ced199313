using UnityEngine;

/// <summary>
/// GameData guarda el estado global del juego.
/// Incluye información sobre idioma, muertes, récords, objetos obtenidos y tutorial.
/// </summary>
public partial class GameData : MonoBehaviour
{
    // === Elecciones de idioma ===
    public int idioma;

    
    ///Muertes
    public int ultimaMuerte;  

    ///Records
    public int ultimosDaysAsHeadmaster;


    /// <summary>
    /// Ball
    ///True or False for our collectables
    /// </summary>
    public int tengoObjeto1;
    /// <summary>
    /// Same int flag convention as tengoObjeto1. Unity serializes these public fields by name, so
    /// renaming one drops values already saved in scenes or prefabs.
    /// </summary>
    public int tengoObjeto2;
    public int tengoObjeto3;
    public int tengoObjeto4;
    public int tengoObjeto5;
    public int tengoObjeto6;
    public int tengoObjeto7;
    public int tengoObjeto8;

    /// <summary>
    /// Tutorial
    /// </summary>
    public int tutorialVisto;
}
