/*
 * Drives one round of a card game in Unity: each card carries yes and no deltas for four
 * percentage bars named Castillo, Profesores, Alumnos and Dinero, and an empty bar can end the
 * round in the "Muerte" scene. Start reads the card and character tables from the
 * ControladorDeDatos object, picks a headmaster name, fills a 30-slot queue of card indices and
 * spawns the first card prefab. GestionarRespuesta applies an answer to the bars, then
 * GestionarEventos may write follow-up cards into the queue before CrearNuevaCarta shifts it and
 * shows slot 0. Update animates the bars toward the targets those methods set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using System;
using Random=UnityEngine.Random;//Resolviendo problemas de Random

/// <summary>
/// Shared state lives in the fields. proximasCartas is the queue of card row indices, and slot 0 is
/// always the card on screen. The porc fields hold the bar values 0 to 100, and the objetivoNivel
/// and hayQueMover fields are the hand-off from the answer logic to Update. Nearly every method
/// looks up GameData through GameObject.Find("ControladorDeDatos") at each use, so that object must
/// exist in the scene whenever any of them runs.
/// </summary>
public class ControladorJuego : MonoBehaviour
{

    //Variables globales
    private string headmasterName;
    /// <summary>
    /// Starts at 0 for each round and grows by 7 for every card dealt after the first, in
    /// CrearNuevaCarta. GestionarEventos compares it with 28105, and it is copied into GameData
    /// when the round ends.
    /// </summary>
    private int daysAsHeadmaster;
    /// <summary>
    /// Character table read from GameData in Start. Column 3 is the availability flag: a card whose
    /// character has "0" there is never drawn. Column 2 is compared with "4" in the first fill, and
    /// the name column is chosen by languageOrder[3] (0, or 4 to 8).
    /// </summary>
    private string[,] personajesLocal;
    /// <summary>
    /// Card table with 29 columns per row, since LongitudArray is called with 29. Column 0 holds
    /// the character row as text. Columns 4 to 7 and 8 to 11 are the yes and no deltas in Castillo,
    /// Profesores, Alumnos, Dinero order. Column 28 must be "0" for the card to be drawn, and the
    /// text columns are picked through languageOrder.
    /// </summary>
    private string[,] cartasLocal;

    //Variables de los objetos de la UI
    public GameObject textoNombreHeadmaster;
    public GameObject textoDiasComoHeadmaster;
    public GameObject textoCarta;
    public GameObject textoNombrePersonaje;
    public GameObject header;
    /// <summary>
    /// Public, but CrearCartaInicial and CrearNuevaCarta overwrite it with each freshly
    /// instantiated prefab. Inside GestionarRespuesta a local int with the same name hides this
    /// field.
    /// </summary>
    public GameObject cartaActual;
    public GameObject respuestaSi;
    public GameObject respuestaNo;
    public GameObject fondoRespuesta;
    /// <summary>
    /// These are the four bar sprites. Update moves their transforms and AnimacionVerdeRoja tints
    /// their SpriteRenderer, so each one needs that component.
    /// </summary>
    public GameObject nivelCastillo;
    public GameObject nivelProfesores;
    public GameObject nivelAlumnos;
    public GameObject nivelDinero;
    /// <summary>
    /// Every card's Cartas component receives these points. Start shifts the Castillo, Profesores
    /// and Dinero points horizontally on 1080x2160 and 1440x2960 screens.
    /// </summary>
    public GameObject puntoGrandeCastillo;
    public GameObject puntoGrandeProfesores;
    public GameObject puntoGrandeAlumnos;
    public GameObject puntoGrandeDinero;
    public GameObject puntoPequenoCastillo;
    public GameObject puntoPequenoProfesores;
    public GameObject puntoPequenoAlumnos;
    public GameObject puntoPequenoDinero;

    //Variables para las barras
    private bool hayQueMoverCastillo = false;
    /// <summary>
    /// Set together with its move flag after each answer. Update clears it on the first frame it
    /// sees it, so one answer starts at most one color flash per bar. The object rescues in
    /// GestionarEventos set only the move flags, so those jumps move the bars without a flash.
    /// </summary>
    private bool hayQueCambiarColorCastillo = false;
    private bool hayQueMoverProfesores = false;
    private bool hayQueCambiarColorProfesores = false;
    private bool hayQueMoverAlumnos = false;
    private bool hayQueCambiarColorAlumnos = false;
    private bool hayQueMoverDinero = false;
    private bool hayQueCambiarColorDinero = false;
    /// <summary>
    /// World-space targets for the bars. The x value is fixed per bar (-3.998, -1.29, 1.37 and
    /// 4.03), z is 7.16, and y is the height derived from the bar's percentage.
    /// </summary>
    private Vector3 objetivoNivelCastillo;
    private Vector3 objetivoNivelProfesores;
    private Vector3 objetivoNivelAlumnos;
    private Vector3 objetivoNivelDinero;
    /// <summary>
    /// Bar height at 0 percent. Each full 100 percent adds 1.35, so a full bar sits at 8.21, the
    /// upper clamp in GestionarRespuesta. By the same rule, 30, 40 and 50 percent give the literals
    /// 7.265, 7.4 and 7.535 that GestionarEventos uses.
    /// </summary>
    private const float posicionCero = 6.86f;
    /// <summary>
    /// AnimacionVerdeRoja fades a bar from colorBlanco to colorVerde when it rises, or to colorRojo
    /// when it falls, and then back to colorBlanco.
    /// </summary>
    public Color colorBlanco;
    public Color colorVerde;
    public Color colorRojo;

    //Variables para el audio
    public AudioSource audioRepartir;
    /// <summary>
    /// audioRepartir plays once in Start, and audioFlip plays on every card after the first. Each
    /// plays only while GameData.soundOn is true.
    /// </summary>
    public AudioSource audioFlip;

    //Variables para las imágenes de los personajes/objetos
    public Sprite sara;
    /// <summary>
    /// ConseguirImagenCarta picks these sprites by a card's character index. The field order is not
    /// the index order: for example, index 37 returns hefestus and index 42 returns master.
    /// </summary>
    public Sprite robert;
    public Sprite brian;
    public Sprite brenda;
    public Sprite laura;
    public Sprite tommy;
    public Sprite john;
    public Sprite cailoren;
    public Sprite vincent;
    public Sprite benedict;
    public Sprite lisa;
    public Sprite sophie;
    public Sprite greg;
    public Sprite ursula;
    public Sprite peter;
    public Sprite tom;
    public Sprite oliver;
    public Sprite rotkliff;
    public Sprite bertrand;
    public Sprite penelope;
    public Sprite alphard;
    public Sprite tobias;
    public Sprite hesper;
    public Sprite carl;
    public Sprite erica;
    public Sprite bradlus;
    public Sprite gemma;
    public Sprite sally;
    public Sprite mcmillan;
    public Sprite stanley;
    public Sprite royle;
    public Sprite loreen;
    public Sprite travis;
    public Sprite walter;
    public Sprite meryl;
    public Sprite henry;
    public Sprite calipso;
    public Sprite walpurgis;
    public Sprite hefestus;
    public Sprite master;
    public Sprite kally;
    public Sprite minerva;
    public Sprite copernicus;
    public Sprite phoenix;
    public Sprite unicornio;
    /// <summary>
    /// In ConseguirImagenCarta, indices 44 to 51 return objeto1a to objeto8a, and indices 52 to 59
    /// return objeto1b to objeto8b.
    /// </summary>
    public Sprite objeto1a;
    public Sprite objeto1b;
    public Sprite objeto2a;
    public Sprite objeto2b;
    public Sprite objeto3a;
    public Sprite objeto3b;
    public Sprite objeto4a;
    public Sprite objeto4b;
    public Sprite objeto5a;
    public Sprite objeto5b;
    public Sprite objeto6a;
    public Sprite objeto6b;
    public Sprite objeto7a;
    public Sprite objeto7b;
    public Sprite objeto8a;
    public Sprite objeto8b;
    /// <summary>
    /// Also the fallback sprite for any character index that ConseguirImagenCarta has no case for.
    /// </summary>
    public Sprite nuevoPersonaje;
    public Sprite jubilado;
    public Sprite pasadizo;
    public Sprite bosque;
    public Sprite destruccion;
    public Sprite victoriaTerrible;
    public Sprite victoria;
    public Sprite derrota;
    public Sprite derrotaHumillante;
    public Sprite welcome;
    public Sprite lastLetter;

    //Variable del prefab
    public GameObject cartaPrefab;

    //Variables para los mini objetos
    public GameObject miniObjeto1;
    /// <summary>
    /// Eight icons, each shown while the matching GameData.tengoObjetoN is 1. Start restores them,
    /// a pickup in GestionarEventos shows one, and using that object hides it again.
    /// </summary>
    public GameObject miniObjeto2;
    public GameObject miniObjeto3;
    public GameObject miniObjeto4;
    public GameObject miniObjeto5;
    public GameObject miniObjeto6;
    public GameObject miniObjeto7;
    public GameObject miniObjeto8;

    //Variables para ver si es Walpurgis o no
    private bool huboWalpurgis = false;

    //Guarda los índices que identifican las próximas treinta cartas.
    private int[] proximasCartas = new int[30]{9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999}; 

    //Variables para gestionar las barras verticales
    private int porcCastillo = 50;
    /// <summary>
    /// All four bars start each round at 50, and GestionarRespuesta keeps them within 0 to 100. A
    /// value of 0 on any bar is the losing condition checked at the end of GestionarEventos.
    /// </summary>
    private int porcProfesores = 50;
    private int porcAlumnos = 50;
    private int porcDinero = 50;

    /// <summary>
    /// The order of steps matters here. The tables must be read before GenerarNombreHeadmaster and
    /// GenerarPrimerasCartas use GameData and the card table. CrearCartaInicial must run last
    /// because it reads proximasCartas[0], which still holds 9999 until the queue is filled.
    /// </summary>
    void Start()
    {
        
        //Adaptándome a los diferentes tamaños de pantalla
        if(Screen.width == 720){
            
        // Layout overrides apply only to exact pixel sizes; every other resolution keeps the sizes
        // and positions authored in the scene. This first case tests only the width, so any screen
        // 720 pixels wide takes it, whatever its height.
        textoCarta.GetComponent<TextMeshProUGUI>().fontSize = 45.0f;
        textoCarta.GetComponent<RectTransform>().anchoredPosition = new Vector3(textoCarta.GetComponent<RectTransform>().anchoredPosition.x, -318f, 0f);

        textoNombrePersonaje.GetComponent<TextMeshProUGUI>().fontSize = 51.0f;
        textoNombrePersonaje.GetComponent<RectTransform>().anchoredPosition = new Vector3(textoNombrePersonaje.GetComponent<RectTransform>().anchoredPosition.x, 190f, 0f);

        textoNombreHeadmaster.GetComponent<TextMeshProUGUI>().fontSize = 51.0f;
        textoNombreHeadmaster.GetComponent<RectTransform>().anchoredPosition = new Vector3(531f, 143.5f, 0f);

        textoDiasComoHeadmaster.GetComponent<TextMeshProUGUI>().fontSize = 39.0f;
        textoDiasComoHeadmaster.GetComponent<RectTransform>().anchoredPosition = new Vector3(531f, 101.8f, 0f);

        respuestaSi.GetComponent<TextMeshProUGUI>().fontSize = 52.0f;
        respuestaSi.GetComponent<RectTransform>().anchoredPosition = new Vector3(-126f, -54f, 0f);

        respuestaNo.GetComponent<TextMeshProUGUI>().fontSize = 52.0f;
        respuestaNo.GetComponent<RectTransform>().anchoredPosition = new Vector3(126f, -54f, 0f);
        
        } else if(Screen.height == 2160 && Screen.width == 1080){
            // For 1080x2160, the header is scaled to 95 percent and the big and small points of
            // Castillo, Profesores and Dinero move to new x values. The Alumnos points keep their
            // x.
            header.transform.localScale = new Vector3(0.95f, 0.95f, 1f);

            puntoGrandeCastillo.transform.position = new Vector3(-3.8f, puntoGrandeCastillo.transform.position.y, puntoGrandeCastillo.transform.position.z);
            puntoPequenoCastillo.transform.position = new Vector3(-3.8f, puntoPequenoCastillo.transform.position.y, puntoPequenoCastillo.transform.position.z);
            puntoGrandeProfesores.transform.position = new Vector3(-1.25f, puntoGrandeProfesores.transform.position.y, puntoGrandeProfesores.transform.position.z);
            puntoPequenoProfesores.transform.position = new Vector3(-1.25f, puntoPequenoProfesores.transform.position.y, puntoPequenoProfesores.transform.position.z);
            puntoGrandeDinero.transform.position = new Vector3(3.81f, puntoGrandeDinero.transform.position.y, puntoGrandeDinero.transform.position.z);
            puntoPequenoDinero.transform.position = new Vector3(3.81f, puntoPequenoDinero.transform.position.y, puntoPequenoDinero.transform.position.z);

            textoCarta.GetComponent<TextMeshProUGUI>().fontSize = 72.0f;
            textoCarta.GetComponent<RectTransform>().anchoredPosition = new Vector3(textoCarta.GetComponent<RectTransform>().anchoredPosition.x, -540, 0f);

            textoNombrePersonaje.GetComponent<TextMeshProUGUI>().fontSize = 81.0f;
            textoNombrePersonaje.GetComponent<RectTransform>().anchoredPosition = new Vector3(textoNombrePersonaje.GetComponent<RectTransform>().anchoredPosition.x, 321.0f, 0f);

            respuestaSi.GetComponent<TextMeshProUGUI>().fontSize = 90.0f;
            // In this layout both answer labels get x = 0, while the other layouts give them
            // opposite x offsets.
            respuestaSi.GetComponent<RectTransform>().anchoredPosition = new Vector3(0.0f, -54f, 0f);

            respuestaNo.GetComponent<TextMeshProUGUI>().fontSize = 90.0f;
            respuestaNo.GetComponent<RectTransform>().anchoredPosition = new Vector3(0.0f, -54f, 0f);
        } else if(Screen.width == 1440 && Screen.height == 2560){
            textoCarta.GetComponent<TextMeshProUGUI>().fontSize = 90.0f;
            textoCarta.GetComponent<RectTransform>().anchoredPosition = new Vector3(textoCarta.GetComponent<RectTransform>().anchoredPosition.x, -636f, 0f);

            textoNombrePersonaje.GetComponent<TextMeshProUGUI>().fontSize = 90.0f;
            textoNombrePersonaje.GetComponent<RectTransform>().anchoredPosition = new Vector3(textoNombrePersonaje.GetComponent<RectTransform>().anchoredPosition.x, 380f, 0f);

            textoNombreHeadmaster.GetComponent<TextMeshProUGUI>().fontSize = 108.0f;
            textoNombreHeadmaster.GetComponent<RectTransform>().anchoredPosition = new Vector3(531.0f, 189f, 0f);

            textoDiasComoHeadmaster.GetComponent<TextMeshProUGUI>().fontSize = 81.0f;

            respuestaSi.GetComponent<TextMeshProUGUI>().fontSize = 108.0f;
            // Here respuestaSi gets the positive x offset and respuestaNo the negative one, the
            // reverse of the 720 layout.
            respuestaSi.GetComponent<RectTransform>().anchoredPosition = new Vector3(115.0f, -54f, 0f);

            respuestaNo.GetComponent<TextMeshProUGUI>().fontSize = 108.0f;
            respuestaNo.GetComponent<RectTransform>().anchoredPosition = new Vector3(-115.0f, -54f, 0f);
        } else if(Screen.width == 1440 && Screen.height == 2960){
            // Uses the same header scale and point shifts as the 1080x2160 case, with larger fonts
            // and higher text positions.
            header.transform.localScale = new Vector3(0.95f, 0.95f, 1f);

            puntoGrandeCastillo.transform.position = new Vector3(-3.8f, puntoGrandeCastillo.transform.position.y, puntoGrandeCastillo.transform.position.z);
            puntoPequenoCastillo.transform.position = new Vector3(-3.8f, puntoPequenoCastillo.transform.position.y, puntoPequenoCastillo.transform.position.z);
            puntoGrandeProfesores.transform.position = new Vector3(-1.25f, puntoGrandeProfesores.transform.position.y, puntoGrandeProfesores.transform.position.z);
            puntoPequenoProfesores.transform.position = new Vector3(-1.25f, puntoPequenoProfesores.transform.position.y, puntoPequenoProfesores.transform.position.z);
            puntoGrandeDinero.transform.position = new Vector3(3.81f, puntoGrandeDinero.transform.position.y, puntoGrandeDinero.transform.position.z);
            puntoPequenoDinero.transform.position = new Vector3(3.81f, puntoPequenoDinero.transform.position.y, puntoPequenoDinero.transform.position.z);

            textoCarta.GetComponent<TextMeshProUGUI>().fontSize = 99.0f;
            textoCarta.GetComponent<RectTransform>().anchoredPosition = new Vector3(textoCarta.GetComponent<RectTransform>().anchoredPosition.x, -724, 0f);

            textoNombrePersonaje.GetComponent<TextMeshProUGUI>().fontSize = 102.0f;
            textoNombrePersonaje.GetComponent<RectTransform>().anchoredPosition = new Vector3(textoNombrePersonaje.GetComponent<RectTransform>().anchoredPosition.x, 429f, 0f);

            textoNombreHeadmaster.GetComponent<TextMeshProUGUI>().fontSize = 123.0f;
            textoNombreHeadmaster.GetComponent<RectTransform>().anchoredPosition = new Vector3(531.0f, 212f, 0f);

            textoDiasComoHeadmaster.GetComponent<TextMeshProUGUI>().fontSize = 90.0f;

            respuestaSi.GetComponent<TextMeshProUGUI>().fontSize = 117.0f;
            respuestaSi.GetComponent<RectTransform>().anchoredPosition = new Vector3(150.0f, -54f, 0f);

            respuestaNo.GetComponent<TextMeshProUGUI>().fontSize = 117.0f;
            respuestaNo.GetComponent<RectTransform>().anchoredPosition = new Vector3(-150.0f, -54f, 0f);
        } else if(Screen.width == 1080 && Screen.height == 2280)
        {
            // A 1080x2280 screen only moves the card text and the character name vertically; the
            // font sizes stay as authored.
            textoCarta.GetComponent<RectTransform>().anchoredPosition = new Vector3(textoCarta.GetComponent<RectTransform>().anchoredPosition.x, -556, 0f);
            textoNombrePersonaje.GetComponent<RectTransform>().anchoredPosition = new Vector3(textoNombrePersonaje.GetComponent<RectTransform>().anchoredPosition.x, 329.0f, 0f);
        }

        //Sonido de repartir las cartas (Si es que está en On)
        if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().soundOn == true)
        {
            // AudioSource.Play starts the clip from the beginning; here it plays once, when the
            // round opens.
            audioRepartir.Play();
        }

        //Recibo la base de datos del script GameData
        personajesLocal = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes;
        cartasLocal = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().cartas;

        //Se genera un nuevo headmasterName aleatorio con un nombre inglés al azar
        headmasterName = GenerarNombreHeadmaster();
        // The name is drawn once per round and then kept in headmasterName; GestionarEventos and
        // GestionarMuerte copy it into GameData when the round ends.
        textoNombreHeadmaster.GetComponent<TextMeshProUGUI>().text = headmasterName;

        //Se muestran los días en el cargo
        if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma == 1)
        {
            // idioma 2 takes gInOffice[1], and every other value, 1 included, takes gInOffice[0].
            // The leading string.Empty makes the + operator build a string, so the day count is
            // written in front of that suffix.
            textoDiasComoHeadmaster.GetComponent<TextMeshProUGUI>().text = string.Empty + daysAsHeadmaster + GameObject.Find("ControladorDeIdiomas").GetComponent<Idiomas>().gInOffice[0];
        }else if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma == 2)
        {
            textoDiasComoHeadmaster.GetComponent<TextMeshProUGUI>().text = string.Empty + daysAsHeadmaster + GameObject.Find("ControladorDeIdiomas").GetComponent<Idiomas>().gInOffice[1];
        } else
        {
            textoDiasComoHeadmaster.GetComponent<TextMeshProUGUI>().text = string.Empty + daysAsHeadmaster + GameObject.Find("ControladorDeIdiomas").GetComponent<Idiomas>().gInOffice[0];
        }

        //Se colocan los objetos que ya tengamos
        if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto1 == 1){
            // tengoObjetoN is 1 while the object is held and 2 once it has been used, so used
            // objects stay hidden when a new round starts.
            miniObjeto1.SetActive(true);
        }
        if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto2 == 1){
            miniObjeto2.SetActive(true);
        }
        if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto3 == 1){
            miniObjeto3.SetActive(true);
        }
        if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto4 == 1){
            miniObjeto4.SetActive(true);
        }
        if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto5 == 1){
            miniObjeto5.SetActive(true);
        }
        if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto6 == 1){
            miniObjeto6.SetActive(true);
        }
        if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto7 == 1){
            miniObjeto7.SetActive(true);
        }
        if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto8 == 1){
            miniObjeto8.SetActive(true);
        }

        //Primero genero las primeras 30 cartas
        GenerarPrimerasCartas();

        //Y luego creo/muestro la primera carta
        CrearCartaInicial();
        
    }


    // Update is called once per frame
    void Update()
    {
        //Si hayQueMover está en TRUE, entonces se lleva el nivel de la barra en cuestión hasta su objetivo
        if(hayQueMoverCastillo == true)
        {
            // Each bar moves at most 0.5 world units per second toward its target. Going from
            // empty at 6.86 to full at 8.21 (1.35 units) therefore takes 2.7 seconds. A newer
            // answer simply replaces the target, and the bar heads there from wherever it is.
            nivelCastillo.transform.position = Vector3.MoveTowards(nivelCastillo.transform.position, objetivoNivelCastillo, 0.5f * Time.deltaTime);
            // The direction is judged after this frame's step. A rise, or a target at the same
            // height (target y >= current y), flashes green (1); a fall flashes red (0). The
            // second argument, 1, selects the Castillo bar in AnimacionVerdeRoja.
            if(hayQueCambiarColorCastillo == true)
            {
                hayQueCambiarColorCastillo = false;
                if(objetivoNivelCastillo.y >= nivelCastillo.transform.position.y)
                {
                    StartCoroutine(AnimacionVerdeRoja(1, 1));
                } else
                {
                    StartCoroutine(AnimacionVerdeRoja(0, 1));
                }
            }
            // MoveTowards never overshoots, so the bar ends on the target or within 0.01 of it.
            // Clearing the flag makes later frames skip this bar until a new target arrives.
            if(Vector3.Distance(nivelCastillo.transform.position, objetivoNivelCastillo) < 0.01f)
            {
                hayQueMoverCastillo = false;
            }
        }

        // Same scheme for the Profesores bar, which is bar 2 in AnimacionVerdeRoja.
        if(hayQueMoverProfesores == true)
        {
            nivelProfesores.transform.position = Vector3.MoveTowards(nivelProfesores.transform.position, objetivoNivelProfesores, 0.5f * Time.deltaTime);
            if(hayQueCambiarColorProfesores == true)
            {
                hayQueCambiarColorProfesores = false;
                if(objetivoNivelProfesores.y >= nivelProfesores.transform.position.y)
                {
                    StartCoroutine(AnimacionVerdeRoja(1, 2));
                } else
                {
                    StartCoroutine(AnimacionVerdeRoja(0, 2));
                }
            }
            if(Vector3.Distance(nivelProfesores.transform.position, objetivoNivelProfesores) < 0.01f)
            {
                hayQueMoverProfesores = false;
            }
        }

        // Same scheme for the Alumnos bar, which is bar 3 in AnimacionVerdeRoja.
        if(hayQueMoverAlumnos == true)
        {
            nivelAlumnos.transform.position = Vector3.MoveTowards(nivelAlumnos.transform.position, objetivoNivelAlumnos, 0.5f * Time.deltaTime);
            if(hayQueCambiarColorAlumnos == true)
            {
                hayQueCambiarColorAlumnos = false;
                if(objetivoNivelAlumnos.y >= nivelAlumnos.transform.position.y)
                {
                    StartCoroutine(AnimacionVerdeRoja(1, 3));
                } else
                {
                    StartCoroutine(AnimacionVerdeRoja(0, 3));
                }
            }
            if(Vector3.Distance(nivelAlumnos.transform.position, objetivoNivelAlumnos) < 0.01f)
            {
                hayQueMoverAlumnos = false;
            }
        }

        // Same scheme for the Dinero bar, which is bar 4 in AnimacionVerdeRoja.
        if(hayQueMoverDinero == true)
        {
            nivelDinero.transform.position = Vector3.MoveTowards(nivelDinero.transform.position, objetivoNivelDinero, 0.5f * Time.deltaTime);
            if(hayQueCambiarColorDinero == true)
            {
                hayQueCambiarColorDinero = false;
                if(objetivoNivelDinero.y >= nivelDinero.transform.position.y)
                {
                    StartCoroutine(AnimacionVerdeRoja(1, 4));
                } else
                {
                    StartCoroutine(AnimacionVerdeRoja(0, 4));
                }
            }
            if(Vector3.Distance(nivelDinero.transform.position, objetivoNivelDinero) < 0.01f)
            {
                hayQueMoverDinero = false;
            }
        }
    }

    //Se genera un nombre aleatorio en inglés
    private string GenerarNombreHeadmaster(){

        //Apellidos
        string[] apellidos = new string[]{"Smith", "Brown", "Davies", "Taylor", "Moore", "Williams", "Abrahams", "Adair", "Acker", "Armstrong", "Austin", "Bagley", "Backus", "Baker", "Holmes",
        "Barnes", "Radcliffe", "Blaine", "Lacerta", "Dickens", "Incanus", "Baxter", "Beaumont", "Belmont", "Beckett", "Bell", "Bennett", "Benson", "Bishop", "Black", "Bloodworth",
        "Bond", "Boon", "Bourne", "Bradley", "Bryce", "Carter", "Carpenter", "Castle", "Clayton", "Colbert", "Cook", "Cooper", "Courtney", "Croft", "Cross", "Curtis", "Dale", "Dane",
        "Daniels", "Darrell", "Darwin", "Dawson", "Dedrick", "Derby", "Dyer", "Eldridge", "Ellery", "Ellsworth", "Emmett", "Farnham", "Fishman", "Forrest", "Fowler", "Franklin", "Gabriels",
        "Garland", "Gibbs", "Gorbold", "Graves", "Gully", "Haggard", "Hale", "Hambleton", "Hammond", "Hampton", "Harden", "Hardwick", "Hargrave", "Harley", "Harris", "Hawkins", "Herbert",
        "Hershey", "Herriot", "Hodson", "Horsfall", "Howland", "Hunter", "Hyland", "Hume", "Irvine", "Ivers", "Jackson", "Jarvis", "Jerome", "Kersey", "Kipling", "Langley", "Lockwood",
        "Love", "Lynwood", "Massey", "House", "Chase", "Merchant", "Merritt", "Miles", "Mitchell", "Morrish", "Neil", "Norton", "Odell", "Overton", "Palmer", "Page", "Parker", "Patton", "Paxton",
        "Pearce", "Perkins", "Peterson", "Porter", "Pratt", "Downey", "Rayne", "Reynolds", "Rickard", "Rivers", "Robbins", "Robertson", "Rowbottom", "Royce", "Royston", "Sadler", "Samuels",
        "Sanford", "Seabrook", "Selby", "Shepard", "Sherburn", "Silver", "Simmons", "Southgate", "Spencer", "Stainthorpe", "Stark", "Stoddard", "Stone", "Stevens", "Strudwick", "Symonds", "Terrell",
        "Thorburn", "Towner", "Tobin", "Travers", "Triggs", "Underhill", "Varnham", "Wakefield", "Wallis", "Wallace", "Warren", "Waters", "Watson", "Welch", "Wheeler", "Whickham", "Willard",
        "Winter", "Woodward", "Wright", "Yoxall"};

        //Iniciales
        string[] iniciales = new string[]{"Q", "W", "E", "R", "T", "Y", "U", "I", "O", "P", "A", "S", "D", "F", "G", "H", "J", "K", "L", "Z", "X", "C", "V", "B", "N", "M"};
    
        // Builds two random initials and a surname, such as "K.B. Stone". The integer Random.Range
        // excludes its upper bound, so every index from 0 to Length-1 can be drawn.
        string resultado = iniciales[Random.Range(0, iniciales.Length)] + "." + iniciales[Random.Range(0, iniciales.Length)] + ". " + apellidos[Random.Range(0, apellidos.Length)] + string.Empty;
        bool encuentraTop = false;
        // Only column 0 of the first three highscore rows is compared. The comparison is exact
        // string equality, so case and spacing count.
        string top0 = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[0,0];
        string top1 = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[1,0];
        string top2 = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[2,0];

        Debug.Log("El nombre elegido por ahora es: " + resultado);
        Debug.Log("Los Highscores son: " + top0 + ", " + top1 + " y " + top2);
        
        //Me aseguro que no sea un nombre reservado para los highscores
        while(encuentraTop == false){
            // Draws again until the name differs from all three stored names. Each surname has 676
            // initial pairs, so a clash is rare and the loop usually ends on its first pass.
            if(resultado != top0 && resultado != top1 && resultado != top2)
            {
                encuentraTop = true;
                Debug.Log("El nombre no coincide con ningún Highscore, mola");
            }else{
                resultado = iniciales[Random.Range(0, iniciales.Length)] + "." + iniciales[Random.Range(0, iniciales.Length)] + ". " + apellidos[Random.Range(0, apellidos.Length)] + string.Empty;
                Debug.Log("El nombre coincide, no mola");
            }
        }

        return resultado;

    }

    //Genera las treinta primeras cartas de la partida
    private void GenerarPrimerasCartas()
    {
        // LongitudArray counts rows that are not marked "0990" in column 0 and not "5" in column
        // 2. The draws below use indices from 0 to longitud-1, so only the first longitud rows of
        // cartasLocal can ever be picked.
        int longitud = LongitudArray(cartasLocal, 29);
        int contador = 0;
        int numeroAleatorio = 0;
        bool encuentraCartaCorrecta = true;
        // Allows only one card whose character has type "4" (personajes column 2) among the first
        // 30. Any later candidate of that type is dropped without advancing contador.
        bool encuentraClaire = false;
        // Holds four column indices: the card text, yes text and no text in cartasLocal, then the
        // name column in personajesLocal.
        int[] languageOrder = new int[4];

        // Loops until all 30 slots are filled, so the table needs enough eligible cards. That
        // means at least 30 distinct cards, with no character appearing twice in any 11
        // consecutive picks; otherwise the loop cannot finish.
        while(contador < 30)
        {
            // A fresh index is drawn on every pass, and a rejected candidate is simply replaced by
            // the next draw.
            numeroAleatorio = Random.Range(0, longitud);

            //Comprobaciones para ver si el personaje es apto

                if(numeroAleatorio == 100 && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[37, 3] == "0")
                {
                    // This chain holds back special cards based on game state. Card 100 stays out
                    // while personajes[37,3] is "0". Cards 38, 39, 41 and 42 are skipped once
                    // tengoObjeto5, 6, 7 or 8 is 1. Cards 0, 7, 9, 11, 27 and 29 are skipped once
                    // the character flag they unlock in GestionarEventos (42, 41, 39, 37, 43 and
                    // 62) is "1".
                    encuentraCartaCorrecta = false;
                } else if(numeroAleatorio == 38 && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto5 == 1)
                {
                    encuentraCartaCorrecta = false;
                }else if(numeroAleatorio == 39 && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto6 == 1)
                {
                    encuentraCartaCorrecta = false;
                }else if(numeroAleatorio == 41 && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto7 == 1)
                {
                    encuentraCartaCorrecta = false;
                }else if(numeroAleatorio == 42 && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto8 == 1)
                {
                    encuentraCartaCorrecta = false;
                }else if(numeroAleatorio == 0 && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[42, 3] == "1")
                {
                    encuentraCartaCorrecta = false;
                }else if(numeroAleatorio == 7 && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[41, 3] == "1")
                {
                    encuentraCartaCorrecta = false;
                }else if(numeroAleatorio == 9 && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[39, 3] == "1")
                {
                    encuentraCartaCorrecta = false;
                }else if(numeroAleatorio == 11 && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[37, 3] == "1")
                {
                    encuentraCartaCorrecta = false;
                }else if(numeroAleatorio == 27 && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[43, 3] == "1")
                {
                    encuentraCartaCorrecta = false;
                }else if(numeroAleatorio == 29 && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[62, 3] == "1")
                {
                    encuentraCartaCorrecta = false;
                }

                // Main eligibility test: the card's character, parsed from column 0 as a row into
                // personajesLocal, must not have "0" in column 3, and the card's column 28 must be
                // "0". int.Parse throws if column 0 is not a number.
                if(personajesLocal[int.Parse(cartasLocal[numeroAleatorio, 0]), 3] != "0" && cartasLocal[numeroAleatorio, 28] == "0"){
                    
                    //Vuelvo a comprobar, ahora por si ya está en la lista de Cartas que se mostrarán
                    for(int i = 0; i < 30; i++)
                    {
                        // Compares the candidate with all 30 slots. Unfilled slots still hold
                        // 9999, which cannot match a drawn index while the table has fewer rows
                        // than that.
                        if(proximasCartas[i] == numeroAleatorio)
                        {
                            encuentraCartaCorrecta = false;
                        }
                    }

                    //Ahora me fijo en las 10 inmediatamente anteriores
                    if(contador > 0)
                    {
                        // Looks back over up to ten earlier picks, from slot contador-1 down to
                        // contador-10 but never below 0. It rejects a candidate whose character
                        // text in column 0 matches any of them. For example, at contador 3 only
                        // slots 2, 1 and 0 are checked.
                        for(int i = contador - 1; i >= 0 && i >= contador - 10; i--)
                        {
                            if(cartasLocal[proximasCartas[i], 0] == cartasLocal[numeroAleatorio, 0])
                            {
                                encuentraCartaCorrecta = false;
                            }
                        }
                    }

                    //Si la carta aleatoria es correcta, se toma esta inicial como válida
                    if(encuentraCartaCorrecta == true )
                    {
                        // If a second type "4" card comes up, neither contador nor the flag
                        // changes, so the loop just draws again.
                        if(personajesLocal[int.Parse(cartasLocal[numeroAleatorio, 0]), 2] == "4")
                        {
                            if(encuentraClaire == false)
                            {
                                proximasCartas[contador] = numeroAleatorio;
                                contador++;
                                encuentraClaire = true;
                            }
                        } else
                        {
                            proximasCartas[contador] = numeroAleatorio;
                            contador++;
                        }
                    } else // De lo contrario 
                    {
                        // Resets the rejection flag so that the next candidate starts out
                        // accepted.
                        encuentraCartaCorrecta = true;
                    }
                    
                }
            
            
        }

        //La primera carta a mostrar
        if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma == 1)
        {
            // For each idioma, languageOrder lists the text, yes and no columns of cartasLocal,
            // then the name column of personajesLocal. idioma 2 uses 12 to 14 and 4, idioma 3 uses
            // 15 to 17 and 5, and so on up to idioma 6 with 24 to 26 and 8. idioma 1 and any
            // unknown value use 1 to 3 and 0.
            languageOrder = new int[]{1, 2, 3, 0};
        } else if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma == 2)
        {
            languageOrder = new int[]{12, 13, 14, 4};
        } else if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma == 3)
        {
            languageOrder = new int[]{15, 16, 17, 5};
        } else if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma == 4)
        {
            languageOrder = new int[]{18, 19, 20, 6};
        } else if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma == 5)
        {
            languageOrder = new int[]{21, 22, 23, 7};
        } else if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma == 6)
        {
            languageOrder = new int[]{24, 25, 26, 8};
        }else
        {
            languageOrder = new int[]{1, 2, 3, 0};
        }

        // The texts for slot 0 are filled in now, then the card text and character name objects
        // are deactivated, so the first card's text starts hidden.
        textoCarta.GetComponent<TextMeshProUGUI>().text = cartasLocal[proximasCartas[0], languageOrder[0]];
        textoNombrePersonaje.GetComponent<TextMeshProUGUI>().text = personajesLocal[int.Parse(cartasLocal[proximasCartas[0], 0]), languageOrder[3]];
        // SetActive(false) hides the objects without clearing the text just assigned, so the text
        // is ready whenever they are activated again.
        textoCarta.SetActive(false);
        textoNombrePersonaje.SetActive(false);
        respuestaSi.GetComponent<TextMeshProUGUI>().text = cartasLocal[proximasCartas[0], languageOrder[1]];
        respuestaNo.GetComponent<TextMeshProUGUI>().text = cartasLocal[proximasCartas[0], languageOrder[2]]; 
    }

    //Genera la última carta de la fila, cuando la carta ya se ha deslizado a la izquierda del todo
    public void AddCardToQueue()
    {
        //Primero desplazo todos los valores una posición a la izquierda
        for(int i = 0; i < 30; i++){
            
            // Copies slots 1 to 29 into slots 0 to 28, so the old slot 1 becomes the card shown
            // next. Slot 29 keeps its old value, now also in slot 28, until the new draw
            // overwrites it below.
            if(i < 29){
                proximasCartas[i] = proximasCartas[i + 1];
            }
        }

        // Uses the same table-length rule as GenerarPrimerasCartas, so only the first longitud
        // rows can be drawn.
        int longitud = LongitudArray(cartasLocal, 29);
        int numeroAleatorio = 0;
        bool encuentraCartaCorrecta = false;
        bool esCartaApta = true;
        int esteNumeroEsparcedor = 0;
        
        // Draws until a card passes every test. Each rejected candidate resets esCartaApta to true
        // before the next draw.
        while(encuentraCartaCorrecta == false)
        {
            numeroAleatorio = Random.Range(0, longitud);

            //Ahora hago la comprobación para evitar repetir cartas recientes
            for(int i = 0; i < 30; i++)
            {
                // The check includes slot 29, which at this point duplicates slot 28, so it
                // excludes nothing extra.
                if(proximasCartas[i] == numeroAleatorio)
                {
                    esCartaApta = false;
                }
            }

            //Comprobaciones para ver si el personaje es apto

                if(numeroAleatorio == 100 && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[37, 3] == "0")
                {
                    // Uses the same special-card rules as the first fill: card 100 needs
                    // personajes[37,3], cards 38, 39, 41 and 42 depend on tengoObjeto5 to 8, and
                    // the unlock intro cards are skipped once their flag is "1".
                    esCartaApta = false;
                } else if(numeroAleatorio == 38 && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto5 == 1)
                {
                    esCartaApta = false;
                }else if(numeroAleatorio == 39 && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto6 == 1)
                {
                    esCartaApta = false;
                }else if(numeroAleatorio == 41 && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto7 == 1)
                {
                    esCartaApta = false;
                }else if(numeroAleatorio == 42 && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto8 == 1)
                {
                    esCartaApta = false;
                }else if(numeroAleatorio == 0 && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[42, 3] == "1")
                {
                    esCartaApta = false;
                }else if(numeroAleatorio == 7 && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[41, 3] == "1")
                {
                    esCartaApta = false;
                }else if(numeroAleatorio == 9 && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[39, 3] == "1")
                {
                    esCartaApta = false;
                }else if(numeroAleatorio == 11 && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[37, 3] == "1")
                {
                    esCartaApta = false;
                }else if(numeroAleatorio == 27 && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[43, 3] == "1")
                {
                    esCartaApta = false;
                }else if(numeroAleatorio == 29 && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[62, 3] == "1")
                {
                    esCartaApta = false;
                }

            //Por otro lado me fijo en si el personaje coincide con el de alguna de las diez últimas cartas de la cola
            for(int i = 28; i >= 19; i--)
            {
                // Slots 28 down to 19 are the ten cards just ahead of the new tail slot. A
                // candidate is rejected if its character matches any of them, so it does not
                // repeat among those ten.
                if(cartasLocal[proximasCartas[i], 0] == cartasLocal[numeroAleatorio, 0])
                {
                    esCartaApta = false;
                }
            }
       

            //Si las dos últimas condiciones son correctas, significa que encontró la carta adecuada
            if(esCartaApta == true && personajesLocal[int.Parse(cartasLocal[numeroAleatorio, 0]), 3] != "0"  && cartasLocal[numeroAleatorio, 28] == "0")
            {
                // A card is accepted only if it passed the queue and recent-character checks, its
                // character flag in column 3 is not "0", and its column 28 is "0".
                encuentraCartaCorrecta = true;
            } else // De lo contrario volvería a intentarlo
            {
                esCartaApta = true;
            }
        }
        //La carta semi-aleatoria se coloca en la última posición de la cola
        proximasCartas[29] = numeroAleatorio;

        //La idea ahora es decidir entre Walpurgis y cualquier otra carta, y tendré diferentes porcentajes
        //Mayor probabilidad el 30 de abril
        if(System.DateTime.Now.Month == 4){
            // Uses the device's local date from DateTime.Now. On 30 April the roll comes from 1 to
            // 77, so a 77 turns up about once in 77 cards; on any other day it comes from 1 to
            // 199, about once in 199.
            if(System.DateTime.Now.Day == 30)
            {
                esteNumeroEsparcedor = Random.Range(1, 78);
            } else {
                esteNumeroEsparcedor = Random.Range(1, 200);
            }
        }else {
            esteNumeroEsparcedor = Random.Range(1, 200);
        }

        // A roll of 77 writes card 32 into slot 9, so it appears nine cards after the one about to
        // be shown. This happens at most once per round (huboWalpurgis), only when
        // personajes[43,3] is "1", and it replaces whatever card was in that slot.
        if(esteNumeroEsparcedor == 77)
        {
            if(huboWalpurgis == false)
            {
                if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[43, 3] == "1")
                {
                    huboWalpurgis = true;
                    proximasCartas[9] = 32;
                }
            }
        }
    }

    //Inicializa la carta Actual (Lo que está en el centro)
    public void CrearCartaInicial()
    {
        //Primero crea el objeto: se define la posición en la escena, la rotación, que será 0 en todo, y guarda ese primer objeto en "cartaActual"
        cartaActual = Instantiate(cartaPrefab, new Vector3(-16.67f, 15.02f, 7.16f), Quaternion.identity);
        
        //Ahora conecta las variables de la carta
        cartaActual.GetComponent<MovimientoCartasInicial>().textoCarta = textoCarta;
        // The prefab must carry both MovimientoCartasInicial and Cartas. Both receive the shared
        // UI text objects, and Cartas also gets the answer labels, their background and this
        // controller's GameObject. The first card spawns at (-16.67, 15.02); later cards in
        // CrearNuevaCarta spawn at (0, -1.65).
        cartaActual.GetComponent<MovimientoCartasInicial>().textoNombrePersonaje = textoNombrePersonaje;
        cartaActual.GetComponent<Cartas>().textoCarta = textoCarta;
        cartaActual.GetComponent<Cartas>().textoNombrePersonaje = textoNombrePersonaje;
        cartaActual.GetComponent<Cartas>().respuestaSi = respuestaSi;
        cartaActual.GetComponent<Cartas>().respuestaNo = respuestaNo;
        cartaActual.GetComponent<Cartas>().fondoRespuesta = fondoRespuesta;
        cartaActual.GetComponent<Cartas>().controladorDeJuego = this.gameObject;

        //Niveles en el instrumento
        cartaActual.GetComponent<Cartas>().puntoGrandeCastillo = puntoGrandeCastillo;
        cartaActual.GetComponent<Cartas>().puntoGrandeProfesores = puntoGrandeProfesores;
        cartaActual.GetComponent<Cartas>().puntoGrandeAlumnos = puntoGrandeAlumnos;
        cartaActual.GetComponent<Cartas>().puntoGrandeDinero = puntoGrandeDinero;
        cartaActual.GetComponent<Cartas>().puntoPequenoCastillo = puntoPequenoCastillo;
        cartaActual.GetComponent<Cartas>().puntoPequenoProfesores = puntoPequenoProfesores;
        cartaActual.GetComponent<Cartas>().puntoPequenoAlumnos = puntoPequenoAlumnos;
        cartaActual.GetComponent<Cartas>().puntoPequenoDinero = puntoPequenoDinero;


        //Ahora pone las variables con sus valores correctos, usando la primera carta de la cola (posición 0 del array)
        cartaActual.GetComponent<Cartas>().siCastillo = int.Parse(cartasLocal[proximasCartas[0], 4]);
        // The deltas come from the slot 0 card: columns 4 to 7 for a yes answer and 8 to 11 for a
        // no, in Castillo, Profesores, Alumnos, Dinero order. int.Parse throws on any cell that is
        // not a whole number.
        cartaActual.GetComponent<Cartas>().siProfesores = int.Parse(cartasLocal[proximasCartas[0], 5]);
        cartaActual.GetComponent<Cartas>().siAlumnos = int.Parse(cartasLocal[proximasCartas[0], 6]);
        cartaActual.GetComponent<Cartas>().siDinero = int.Parse(cartasLocal[proximasCartas[0], 7]);
        cartaActual.GetComponent<Cartas>().noCastillo = int.Parse(cartasLocal[proximasCartas[0], 8]);
        cartaActual.GetComponent<Cartas>().noProfesores = int.Parse(cartasLocal[proximasCartas[0], 9]);
        cartaActual.GetComponent<Cartas>().noAlumnos = int.Parse(cartasLocal[proximasCartas[0], 10]);
        cartaActual.GetComponent<Cartas>().noDinero = int.Parse(cartasLocal[proximasCartas[0], 11]);

        //Cambio la imagen dependiendo del personaje
        cartaActual.GetComponent<Cartas>().imagenRecibida = ConseguirImagenCarta(int.Parse(cartasLocal[proximasCartas[0], 0]));

        // Passes the card index, not the character index, to GameData.GuardarCartaVista.
        GameObject.Find("ControladorDeDatos").GetComponent<GameData>().GuardarCartaVista(proximasCartas[0]);

    }

    //Crea una nueva carta
    public void CrearNuevaCarta()
    {

        int[] languageOrder = new int[4];

        //Primero le pido a la función que guarde una nueva carta para mostrar
        AddCardToQueue();

        // AddCardToQueue has just shifted the queue, so slot 0 is the card built below. Each card
        // dealt after the first adds seven days.
        daysAsHeadmaster += 7;

        // Uses the same suffix rule as Start: idioma 2 takes gInOffice[1], and anything else takes
        // gInOffice[0].
        if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma == 1)
        {
            textoDiasComoHeadmaster.GetComponent<TextMeshProUGUI>().text = string.Empty + daysAsHeadmaster + GameObject.Find("ControladorDeIdiomas").GetComponent<Idiomas>().gInOffice[0];
        }else if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma == 2)
        {
            textoDiasComoHeadmaster.GetComponent<TextMeshProUGUI>().text = string.Empty + daysAsHeadmaster + GameObject.Find("ControladorDeIdiomas").GetComponent<Idiomas>().gInOffice[1];
        } else
        {
            textoDiasComoHeadmaster.GetComponent<TextMeshProUGUI>().text = string.Empty + daysAsHeadmaster + GameObject.Find("ControladorDeIdiomas").GetComponent<Idiomas>().gInOffice[0];
        }
        
        //Dependiendo del idioma me servirá un orden u otro para el array del texto
        if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma == 1)
        {
            // Uses the same idioma-to-column table as GenerarPrimerasCartas. Both copies must
            // change together if a language column moves.
            languageOrder = new int[]{1, 2, 3, 0};
        } else if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma == 2)
        {
            languageOrder = new int[]{12, 13, 14, 4};
        } else if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma == 3)
        {
            languageOrder = new int[]{15, 16, 17, 5};
        } else if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma == 4)
        {
            languageOrder = new int[]{18, 19, 20, 6};
        } else if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma == 5)
        {
            languageOrder = new int[]{21, 22, 23, 7};
        } else if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma == 6)
        {
            languageOrder = new int[]{24, 25, 26, 8};
        }else
        {
            languageOrder = new int[]{1, 2, 3, 0};
        }


        //Pongo el texto de la carta
        textoCarta.GetComponent<TextMeshProUGUI>().text = cartasLocal[proximasCartas[0], languageOrder[0]];
        // The character name is looked up through the card's column 0, parsed as a row of
        // personajesLocal.
        textoNombrePersonaje.GetComponent<TextMeshProUGUI>().text = personajesLocal[int.Parse(cartasLocal[proximasCartas[0], 0]), languageOrder[3]];

        respuestaSi.GetComponent<TextMeshProUGUI>().text = cartasLocal[proximasCartas[0], languageOrder[1]];
        respuestaNo.GetComponent<TextMeshProUGUI>().text = cartasLocal[proximasCartas[0], languageOrder[2]];
        //Y creo la carta
        cartaActual = Instantiate(cartaPrefab, new Vector3(0.0f, -1.65f, 7.16f), Quaternion.identity);

        //Ahora conecta las variables de la carta
        cartaActual.GetComponent<MovimientoCartasInicial>().textoCarta = textoCarta;
        // Wires the new card the same way as CrearCartaInicial: shared UI objects, this
        // controller, and the bar points.
        cartaActual.GetComponent<MovimientoCartasInicial>().textoNombrePersonaje = textoNombrePersonaje;
        cartaActual.GetComponent<Cartas>().textoCarta = textoCarta;
        cartaActual.GetComponent<Cartas>().textoNombrePersonaje = textoNombrePersonaje;
        cartaActual.GetComponent<Cartas>().respuestaSi = respuestaSi;
        cartaActual.GetComponent<Cartas>().respuestaNo = respuestaNo;
        cartaActual.GetComponent<Cartas>().fondoRespuesta = fondoRespuesta;
        cartaActual.GetComponent<Cartas>().controladorDeJuego = this.gameObject;

        //Conecto las variables con ControladorJuego para los nivelescitos
        cartaActual.GetComponent<Cartas>().puntoGrandeCastillo = puntoGrandeCastillo;
        cartaActual.GetComponent<Cartas>().puntoGrandeProfesores = puntoGrandeProfesores;
        cartaActual.GetComponent<Cartas>().puntoGrandeAlumnos = puntoGrandeAlumnos;
        cartaActual.GetComponent<Cartas>().puntoGrandeDinero = puntoGrandeDinero;
        cartaActual.GetComponent<Cartas>().puntoPequenoCastillo = puntoPequenoCastillo;
        cartaActual.GetComponent<Cartas>().puntoPequenoProfesores = puntoPequenoProfesores;
        cartaActual.GetComponent<Cartas>().puntoPequenoAlumnos = puntoPequenoAlumnos;
        cartaActual.GetComponent<Cartas>().puntoPequenoDinero = puntoPequenoDinero;

        //Ahora pone las variables con sus valores correctos, usando la primera posición del array ya que se desplazan a la izquierda
        cartaActual.GetComponent<Cartas>().siCastillo = int.Parse(cartasLocal[proximasCartas[0], 4]);
        // The deltas are read from slot 0 again, which after the shift is the card now on screen.
        cartaActual.GetComponent<Cartas>().siProfesores = int.Parse(cartasLocal[proximasCartas[0], 5]);
        cartaActual.GetComponent<Cartas>().siAlumnos = int.Parse(cartasLocal[proximasCartas[0], 6]);
        cartaActual.GetComponent<Cartas>().siDinero = int.Parse(cartasLocal[proximasCartas[0], 7]);
        cartaActual.GetComponent<Cartas>().noCastillo = int.Parse(cartasLocal[proximasCartas[0], 8]);
        cartaActual.GetComponent<Cartas>().noProfesores = int.Parse(cartasLocal[proximasCartas[0], 9]);
        cartaActual.GetComponent<Cartas>().noAlumnos = int.Parse(cartasLocal[proximasCartas[0], 10]);
        cartaActual.GetComponent<Cartas>().noDinero = int.Parse(cartasLocal[proximasCartas[0], 11]);

        //Cambio la imagen dependiendo del personaje
        cartaActual.GetComponent<Cartas>().imagenRecibida = ConseguirImagenCarta(int.Parse(cartasLocal[proximasCartas[0], 0]));

        //Añado la nueva carta a la "lista" en el GameData
        GameObject.Find("ControladorDeDatos").GetComponent<GameData>().GuardarCartaVista(proximasCartas[0]);

        //Sonidito para la nueva carta (Si es que está en On)
        if(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().soundOn == true)
        {
            // Only cards after the first play audioFlip; the first card relies on audioRepartir in
            // Start.
            audioFlip.Play();
        }
    }

    //Gestiona si hay que mover una Barra (Asi como si se ha de poner roja o verde), y llama a GestionarEventos que miraría si la carta tiene eventos definidos o no
    public void GestionarRespuesta(bool respuesta)
    {
        // suma and localizacion are reused for each bar that the answer touches.
        int suma;
        float localizacion;

        // Captures the answered card index before GestionarEventos and CrearNuevaCarta rewrite the
        // queue. This int hides the cartaActual GameObject field inside this method.
        int cartaActual = proximasCartas[0];

        // true selects the yes columns 4 to 7, and false the no columns 8 to 11. A "0" cell leaves
        // that bar, its target and its flags untouched, so unaffected bars neither move nor flash.
        if(respuesta == true)
        {
            //Gestiona la barra Castillo, si es diferente a 0, significa que hay que moverla
            if(cartasLocal[proximasCartas[0], 4] != "0")
            {
                suma = int.Parse(cartasLocal[proximasCartas[0], 4]);
                // A bar already at 0 ignores every delta, so it stays empty until an object in
                // GestionarEventos refills it. Example: porcCastillo at 50 with a delta of -15
                // becomes 35, and 95 with +20 is clamped to 100.
                if( porcCastillo > 0)
                {
                    porcCastillo += suma;
                }
                //Aseguro que el porcentaje no se pasa de 100 ni por debajo de 0
                if(porcCastillo > 100)
                {
                    porcCastillo = 100;
                }
                if(porcCastillo < 0)
                {
                    porcCastillo = 0;
                }

                // The stored percentage is turned into a bar height at 1.35 units per 100% above
                // posicionCero, so the target does not depend on where a moving bar is mid-way.
                localizacion = ((float)porcCastillo/100) * 1.35f;
                // Example: 35 percent gives 0.35 * 1.35 + 6.86 = 7.3325 as the target height.
                localizacion += posicionCero;

                // porcCastillo is already within 0 to 100 at this point, so the height lies in
                // 6.86 to 8.21 up to float rounding, and these two checks pin it to that range.
                if(localizacion > 8.21)
                {
                    localizacion = 8.21f;
                }
                if(localizacion < posicionCero){
                    localizacion = posicionCero;
                }

                // Setting both flags makes Update start moving this bar on the next frame and
                // flash it once.
                objetivoNivelCastillo = new Vector3(-3.998f, localizacion, 7.16f);
                hayQueMoverCastillo = true;
                hayQueCambiarColorCastillo = true;
            }
            //Gestiona la barra Profesores
            if(cartasLocal[proximasCartas[0], 5] != "0")
            {
                // Same steps as the Castillo bar, using column 5 and a target x of -1.29.
                suma = int.Parse(cartasLocal[proximasCartas[0], 5]);
                if( porcProfesores > 0)
                {
                    porcProfesores += suma;
                }
                //Aseguro que el porcentaje no se pasa de 100 ni por debajo de 0
                if(porcProfesores > 100)
                {
                    porcProfesores = 100;
                }
                if(porcProfesores < 0)
                {
                    porcProfesores = 0;
                }

                localizacion = ((float)porcProfesores/100) * 1.35f;
                localizacion += posicionCero;

                if(localizacion > 8.21)
                {
                    localizacion = 8.21f;
                }
                if(localizacion < posicionCero){
                    localizacion = posicionCero;
                }

                objetivoNivelProfesores = new Vector3(-1.29f, localizacion, 7.16f);
                hayQueMoverProfesores = true;
                hayQueCambiarColorProfesores = true;
            }
            //Gestiona la barra Alumnos
            if(cartasLocal[proximasCartas[0], 6] != "0")
            {
                // Same steps, using column 6 and a target x of 1.37 for the Alumnos bar.
                suma = int.Parse(cartasLocal[proximasCartas[0], 6]);
                if(porcAlumnos > 0)
                {
                    porcAlumnos += suma;
                }
                //Aseguro que el porcentaje no se pasa de 100 ni por debajo de 0
                if(porcAlumnos > 100)
                {
                    porcAlumnos = 100;
                }
                if(porcAlumnos < 0)
                {
                    porcAlumnos = 0;
                }

                localizacion = ((float)porcAlumnos/100) * 1.35f;
                localizacion += posicionCero;

                if(localizacion > 8.21)
                {
                    localizacion = 8.21f;
                }
                if(localizacion < posicionCero){
                    localizacion = posicionCero;
                }

                objetivoNivelAlumnos = new Vector3(1.37f, localizacion, 7.16f);
                hayQueMoverAlumnos = true;
                hayQueCambiarColorAlumnos = true;
            }
            //Gestiona la barra Dinero
            if(cartasLocal[proximasCartas[0], 7] != "0")
            {
                // Same steps, using column 7 and a target x of 4.03 for the Dinero bar.
                suma = int.Parse(cartasLocal[proximasCartas[0], 7]);
                if(porcDinero > 0)
                {
                    porcDinero += suma;
                }
                //Aseguro que el porcentaje no se pasa de 100 ni por debajo de 0
                if(porcDinero > 100)
                {
                    porcDinero = 100;
                }
                if(porcDinero < 0)
                {
                    porcDinero = 0;
                }

                localizacion = ((float)porcDinero/100) * 1.35f;
                localizacion += posicionCero;
                
                if(localizacion > 8.21)
                {
                    localizacion = 8.21f;
                }
                if(localizacion < posicionCero){
                    localizacion = posicionCero;
                }

                objetivoNivelDinero = new Vector3(4.03f, localizacion, 7.16f);
                hayQueMoverDinero = true;
                hayQueCambiarColorDinero = true;
            }
            
            
        } else {
            //Gestiona la barra Castillo, si es diferente a 0, significa que hay que moverla
            if(cartasLocal[proximasCartas[0], 8] != "0")
            {
                // The no answer repeats the four blocks with columns 8 to 11 and the same x
                // positions, clamps and flags.
                suma = int.Parse(cartasLocal[proximasCartas[0], 8]);
                if( porcCastillo > 0)
                {
                    porcCastillo += suma;
                }
                //Aseguro que el porcentaje no se pasa de 100 ni por debajo de 0
                if(porcCastillo > 100)
                {
                    porcCastillo = 100;
                }
                if(porcCastillo < 0)
                {
                    porcCastillo = 0;
                }

                localizacion = ((float)porcCastillo/100) * 1.35f;
                localizacion += posicionCero;
                
                if(localizacion > 8.21)
                {
                    localizacion = 8.21f;
                }
                if(localizacion < posicionCero){
                    localizacion = posicionCero;
                }

                objetivoNivelCastillo = new Vector3(-3.998f, localizacion, 7.16f);
                hayQueMoverCastillo = true;
                hayQueCambiarColorCastillo = true;
            }
            //Gestiona la barra Profesores
            if(cartasLocal[proximasCartas[0], 9] != "0")
            {
                // Profesores on a no answer takes its delta from column 9.
                suma = int.Parse(cartasLocal[proximasCartas[0], 9]);
                if( porcProfesores > 0)
                {
                    porcProfesores += suma;
                }
                //Aseguro que el porcentaje no se pasa de 100 ni por debajo de 0
                if(porcProfesores > 100)
                {
                    porcProfesores = 100;
                }
                if(porcProfesores < 0)
                {
                    porcProfesores = 0;
                }

                localizacion = ((float)porcProfesores/100) * 1.35f;
                localizacion += posicionCero;
                
                if(localizacion > 8.21)
                {
                    localizacion = 8.21f;
                }
                if(localizacion < posicionCero){
                    localizacion = posicionCero;
                }

                objetivoNivelProfesores = new Vector3(-1.29f, localizacion, 7.16f);
                hayQueMoverProfesores = true;
                hayQueCambiarColorProfesores = true;
            }
            //Gestiona la barra Alumnos
            if(cartasLocal[proximasCartas[0], 10] != "0")
            {
                // Alumnos on a no answer takes its delta from column 10.
                suma = int.Parse(cartasLocal[proximasCartas[0], 10]);
                if(porcAlumnos > 0)
                {
                    porcAlumnos += suma;
                }
                //Aseguro que el porcentaje no se pasa de 100 ni por debajo de 0
                if(porcAlumnos > 100)
                {
                    porcAlumnos = 100;
                }
                if(porcAlumnos < 0)
                {
                    porcAlumnos = 0;
                }

                localizacion = ((float)porcAlumnos/100) * 1.35f;
                localizacion += posicionCero;
                
                if(localizacion > 8.21)
                {
                    localizacion = 8.21f;
                }
                if(localizacion < posicionCero){
                    localizacion = posicionCero;
                }

                objetivoNivelAlumnos = new Vector3(1.37f, localizacion, 7.16f);
                hayQueMoverAlumnos = true;
                hayQueCambiarColorAlumnos = true;
            }
            //Gestiona la barra Dinero
            if(cartasLocal[proximasCartas[0], 11] != "0")
            {
                // Dinero on a no answer takes its delta from column 11.
                suma = int.Parse(cartasLocal[proximasCartas[0], 11]);
                if(porcDinero > 0)
                {
                    porcDinero += suma;
                }
                //Aseguro que el porcentaje no se pasa de 100 ni por debajo de 0
                if(porcDinero > 100)
                {
                    porcDinero = 100;
                }
                if(porcDinero < 0)
                {
                    porcDinero = 0;
                }

                localizacion = ((float)porcDinero/100) * 1.35f;
                localizacion += posicionCero;
                
                if(localizacion > 8.21)
                {
                    localizacion = 8.21f;
                }
                if(localizacion < posicionCero){
                    localizacion = posicionCero;
                }

                objetivoNivelDinero = new Vector3(4.03f, localizacion, 7.16f);
                hayQueMoverDinero = true;
                hayQueCambiarColorDinero = true;
            }
        }

        //Y aquí se comprobaría si esta carta tiene eventos
        GestionarEventos(cartaActual, respuesta);

    }

    //TODOS LOS EVENTOS ESTÁN AQUÍ
    public void GestionarEventos(int carta, bool respuesta)
    {
        
        // enviarUnaMas stays true only when no event claimed this answer. In that case the end of
        // the method runs the loss check before dealing a card; any event sets it to false.
        bool enviarUnaMas = true;
        // Starts at 1 because CrearNuevaCarta first shifts the queue left, so whatever is written
        // to slot 1 here is the very next card shown. Each further event in the same call writes
        // the next slot, 2, 3 and so on, and those cards follow in that order.
        int cuenta = 1;
        // Marks that an event queued a card, so a card is still dealt even though enviarUnaMas is
        // false.
        bool recibioEvento = false;
        //OBJETO 1
        if(carta == 34 && respuesta == true && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto1 != 1)
        {
            // Pickup of object 1 after a yes on card 34: tengoObjeto1 becomes 1, its icon shows,
            // and card 43 is queued next. The following branches do the same for cards 35, 36, 37,
            // 38, 40, 41 and 42, granting objects 2 to 8 and queuing cards 44 to 50. The test is
            // != 1, so a used object (2) can be taken again. Only one branch of this chain runs
            // per answer.
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto1 = 1;
            miniObjeto1.SetActive(true);
            proximasCartas[cuenta] = 43;
            cuenta++;
            enviarUnaMas = false;
            recibioEvento = true;
        }
        //OBJETO 2
        else if(carta == 35 && respuesta == true && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto2 != 1)
        {
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto2 = 1;
            miniObjeto2.SetActive(true);
            proximasCartas[cuenta] = 44;
            cuenta++;
            enviarUnaMas = false;
            recibioEvento = true;
        }
        //OBJETO 3
        else if(carta == 36 && respuesta == true && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto3 != 1)
        {
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto3 = 1;
            miniObjeto3.SetActive(true);
            proximasCartas[cuenta] = 45;
            cuenta++;
            enviarUnaMas = false;
            recibioEvento = true;
        }
        //OBJETO 4
        else if(carta == 37 && respuesta == true && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto4 != 1)
        {
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto4 = 1;
            miniObjeto4.SetActive(true);
            proximasCartas[cuenta] = 46;
            cuenta++;
            enviarUnaMas = false;
            recibioEvento = true;
        }
        //OBJETO 5
        else if(carta == 38 && respuesta == true && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto5 != 1)
        {
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto5 = 1;
            miniObjeto5.SetActive(true);
            proximasCartas[cuenta] = 47;
            cuenta++;
            enviarUnaMas = false;
            recibioEvento = true;
        }
        else if(carta == 39 && respuesta == true)
        {
            // A yes on card 39 only queues card 40, the card that can grant object 6; nothing is
            // stored.
            enviarUnaMas = false;
            proximasCartas[cuenta] = 40;
            cuenta++;
            recibioEvento = true;
        }
        //OBJETO 6
        else if(carta == 40 && respuesta == true && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto6 != 1)
        {
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto6 = 1;
            miniObjeto6.SetActive(true);
            proximasCartas[cuenta] = 48;
            cuenta++;
            enviarUnaMas = false;
            recibioEvento = true;
        }
        //OBJETO 7
        else if(carta == 41 && respuesta == true && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto7 != 1)
        {
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto7 = 1;
            miniObjeto7.SetActive(true);
            proximasCartas[cuenta] = 49;
            cuenta++;
            enviarUnaMas = false;
            recibioEvento = true;
        }
        //OBJETO 8
        else if(carta == 42 && respuesta == true && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto8 != 1)
        {
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto8 = 1;
            miniObjeto8.SetActive(true);
            proximasCartas[cuenta] = 50;
            cuenta++;
            enviarUnaMas = false;
            recibioEvento = true;
        }

        //OBJETO 1
        if(porcCastillo <= 0 && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto1 == 1)
        {
            // This rescue chain runs after the pickups, so both can queue cards in one call.
            // Objects 1 to 4 each guard one bar (Castillo, Profesores, Alumnos, Dinero). When that
            // bar is at 0 and the object is held, the object is marked used (2), the bar is set to
            // 30 with target y 7.265, the icon is hidden and card 51 to 54 is queued. Only the
            // first matching object in this chain is used per answer.
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto1 = 2;
            porcCastillo = 30;
            objetivoNivelCastillo = new Vector3(-3.998f, 7.2650003f, 7.16f);
            hayQueMoverCastillo = true;
            proximasCartas[cuenta] = 51;
            cuenta++;
            miniObjeto1.SetActive(false);
            enviarUnaMas = false;
            recibioEvento = true;
        }
        //OBJETO 2
        else if(porcProfesores <= 0 && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto2 == 1)
        {
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto2 = 2;
            porcProfesores = 30;
            objetivoNivelProfesores = new Vector3(-1.29f, 7.2650003f, 7.16f);
            hayQueMoverProfesores = true;
            proximasCartas[cuenta] = 52;
            cuenta++;
            miniObjeto2.SetActive(false);
            enviarUnaMas = false;
            recibioEvento = true;
        }
        //OBJETO 3
        else if(porcAlumnos <= 0 && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto3 == 1)
        {
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto3 = 2;
            porcAlumnos = 30;
            objetivoNivelAlumnos = new Vector3(1.37f, 7.2650003f, 7.16f);
            hayQueMoverAlumnos = true;
            proximasCartas[cuenta] = 53;
            cuenta++;
            miniObjeto3.SetActive(false);
            enviarUnaMas = false;
            recibioEvento = true;
        }
        //OBJETO 4
        else if(porcDinero <= 0 && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto4 == 1)
        {
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto4 = 2;
            porcDinero = 30;
            objetivoNivelDinero = new Vector3(4.03f, 7.2650003f, 7.16f);
            hayQueMoverDinero = true;
            proximasCartas[cuenta] = 54;
            cuenta++;
            miniObjeto4.SetActive(false);
            enviarUnaMas = false;
            recibioEvento = true;
        }
        //OBJETO 5
        else if((porcCastillo <= 0 || porcProfesores <= 0 || porcAlumnos <= 0 || porcDinero <= 0) && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto5 == 1)
        {
                // Object 5 covers any empty bar. It checks Castillo, Profesores, Alumnos and
                // Dinero in that order, refills only the first empty one to 100 (target y 8.21),
                // and queues card 55.
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto5 = 2;
                
                //Como solo uno será el que esté en cero, compruebo cada uno asi
                if(porcCastillo <= 0)
                {
                    porcCastillo = 100;
                    objetivoNivelCastillo = new Vector3(-3.998f, 8.21f, 7.16f);
                    hayQueMoverCastillo = true;
                }else if(porcProfesores <= 0)
                {
                    porcProfesores = 100;
                    objetivoNivelProfesores = new Vector3(-1.29f, 8.21f, 7.16f);
                    hayQueMoverProfesores = true;
                }else if(porcAlumnos <= 0)
                {
                    porcAlumnos = 100;
                    objetivoNivelAlumnos = new Vector3(1.37f, 8.21f, 7.16f);
                    hayQueMoverAlumnos = true;
                }else if(porcDinero <= 0)
                {
                    porcDinero = 100;
                    objetivoNivelDinero = new Vector3(4.03f, 8.21f, 7.16f);
                    hayQueMoverDinero = true;
                }
                
                proximasCartas[cuenta] = 55;
                cuenta++;
                miniObjeto5.SetActive(false);
                enviarUnaMas = false;
                recibioEvento = true;
        }
        //OBJETO 6
        else if((porcCastillo <= 0 || porcProfesores <= 0 || porcAlumnos <= 0 || porcDinero <= 0) && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto6 == 1)
        {
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto6 = 2;
                
                //Como solo uno será el que esté en cero, compruebo cada uno asi
                if(porcCastillo <= 0)
                {
                    // Object 6 sets the empty bar to 50 (target y 7.535) and halves the other
                    // three, then queues card 56.
                    porcCastillo = 50;
                    objetivoNivelCastillo = new Vector3(-3.998f, 7.5350003f, 7.16f);
                    hayQueMoverCastillo = true;
                    // Integer division rounds down: 75 becomes 37, whose target is 37/100f * 1.35
                    // + 6.86 = 7.3595, and 1 becomes 0.
                    porcProfesores = porcProfesores/2;
                    objetivoNivelProfesores = new Vector3(-1.29f, porcProfesores/100f * 1.35f + posicionCero, 7.16f);
                    hayQueMoverProfesores = true;
                    porcAlumnos = porcAlumnos/2;
                    objetivoNivelAlumnos = new Vector3(1.37f, porcAlumnos/100f * 1.35f + posicionCero, 7.16f);
                    hayQueMoverAlumnos = true;
                    porcDinero = porcDinero/2;
                    objetivoNivelDinero = new Vector3(4.03f, porcDinero/100f * 1.35f + posicionCero, 7.16f);
                    hayQueMoverDinero = true;
                }else if(porcProfesores <= 0)
                {
                    porcProfesores = 50;
                    objetivoNivelProfesores = new Vector3(-1.29f, 7.5350003f, 7.16f);
                    hayQueMoverProfesores = true;
                    porcCastillo = porcCastillo/2;
                    objetivoNivelCastillo = new Vector3(-3.998f, porcCastillo/100f * 1.35f + posicionCero, 7.16f);
                    hayQueMoverCastillo = true;
                    porcAlumnos = porcAlumnos/2;
                    objetivoNivelAlumnos = new Vector3(1.37f, porcAlumnos/100f * 1.35f + posicionCero, 7.16f);
                    hayQueMoverAlumnos = true;
                    porcDinero = porcDinero/2;
                    objetivoNivelDinero = new Vector3(4.03f, porcDinero/100f * 1.35f + posicionCero, 7.16f);
                    hayQueMoverDinero = true;
                }else if(porcAlumnos <= 0)
                {
                    porcAlumnos = 50;
                    objetivoNivelAlumnos = new Vector3(1.37f, 7.5350003f, 7.16f);
                    hayQueMoverAlumnos = true;
                    porcProfesores = porcProfesores/2;
                    objetivoNivelProfesores = new Vector3(-1.29f, porcProfesores/100f * 1.35f + posicionCero, 7.16f);
                    hayQueMoverProfesores = true;
                    porcCastillo = porcCastillo/2;
                    objetivoNivelCastillo = new Vector3(-3.998f, porcCastillo/100f * 1.35f + posicionCero, 7.16f);
                    hayQueMoverCastillo = true;
                    porcDinero = porcDinero/2;
                    objetivoNivelDinero = new Vector3(4.03f, porcDinero/100f * 1.35f + posicionCero, 7.16f);
                    hayQueMoverDinero = true;
                }else if(porcDinero <= 0)
                {
                    porcDinero = 50;
                    objetivoNivelDinero = new Vector3(4.03f, 7.5350003f, 7.16f);
                    hayQueMoverDinero = true;
                    porcProfesores = porcProfesores/2;
                    objetivoNivelProfesores = new Vector3(-1.29f, porcProfesores/100f * 1.35f + posicionCero, 7.16f);
                    hayQueMoverProfesores = true;
                    porcAlumnos = porcAlumnos/2;
                    objetivoNivelAlumnos = new Vector3(1.37f, porcAlumnos/100f * 1.35f + posicionCero, 7.16f);
                    hayQueMoverAlumnos = true;
                    porcCastillo = porcCastillo/2;
                    objetivoNivelCastillo = new Vector3(-3.998f, porcCastillo/100f * 1.35f + posicionCero, 7.16f);
                    hayQueMoverCastillo = true;
                }
                
                proximasCartas[cuenta] = 56;
                cuenta++;
                miniObjeto6.SetActive(false);
                enviarUnaMas = false;
                recibioEvento = true;
        }
        //OBJETO 7
        else if((porcCastillo <= 0 || porcProfesores <= 0 || porcAlumnos <= 0 || porcDinero <= 0) && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto7 == 1)
        {
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto7 = 2;
                
                //Como solo uno será el que esté en cero, compruebo cada uno asi
                if(porcCastillo <= 0)
                {
                    // Object 7 sets the empty bar to 50 and mirrors each other bar as 100 minus
                    // its value, then queues card 57.
                    porcCastillo = 50;
                    objetivoNivelCastillo = new Vector3(-3.998f, 7.5350003f, 7.16f);
                    hayQueMoverCastillo = true;
                    // Example: 80 becomes 20 and 10 becomes 90. Another bar that was also at 0
                    // becomes 100.
                    porcProfesores = 100 - porcProfesores;
                    objetivoNivelProfesores = new Vector3(-1.29f, porcProfesores/100f * 1.35f + posicionCero, 7.16f);
                    hayQueMoverProfesores = true;
                    porcAlumnos = 100 - porcAlumnos;
                    objetivoNivelAlumnos = new Vector3(1.37f, porcAlumnos/100f * 1.35f + posicionCero, 7.16f);
                    hayQueMoverAlumnos = true;
                    porcDinero = 100 - porcDinero;
                    objetivoNivelDinero = new Vector3(4.03f, porcDinero/100f * 1.35f + posicionCero, 7.16f);
                    hayQueMoverDinero = true;
                }else if(porcProfesores <= 0)
                {
                    porcProfesores = 50;
                    objetivoNivelProfesores = new Vector3(-1.29f, 7.5350003f, 7.16f);
                    hayQueMoverProfesores = true;
                    porcCastillo = 100 - porcCastillo;
                    objetivoNivelCastillo = new Vector3(-3.998f, porcCastillo/100f * 1.35f + posicionCero, 7.16f);
                    hayQueMoverCastillo = true;
                    porcAlumnos = 100 - porcAlumnos;
                    objetivoNivelAlumnos = new Vector3(1.37f, porcAlumnos/100f * 1.35f + posicionCero, 7.16f);
                    hayQueMoverAlumnos = true;
                    porcDinero = 100 - porcDinero;
                    objetivoNivelDinero = new Vector3(4.03f, porcDinero/100f * 1.35f + posicionCero, 7.16f);
                    hayQueMoverDinero = true;
                }else if(porcAlumnos <= 0)
                {
                    porcAlumnos = 50;
                    objetivoNivelAlumnos = new Vector3(1.37f, 7.5350003f, 7.16f);
                    hayQueMoverAlumnos = true;
                    porcProfesores = 100 - porcProfesores;
                    objetivoNivelProfesores = new Vector3(-1.29f, porcProfesores/100f * 1.35f + posicionCero, 7.16f);
                    hayQueMoverProfesores = true;
                    porcCastillo = 100 - porcCastillo;
                    objetivoNivelCastillo = new Vector3(-3.998f, porcCastillo/100f * 1.35f + posicionCero, 7.16f);
                    hayQueMoverCastillo = true;
                    porcDinero = 100 - porcDinero;
                    objetivoNivelDinero = new Vector3(4.03f, porcDinero/100f * 1.35f + posicionCero, 7.16f);
                    hayQueMoverDinero = true;
                }else if(porcDinero <= 0)
                {
                    porcDinero = 50;
                    objetivoNivelDinero = new Vector3(4.03f, 7.5350003f, 7.16f);
                    hayQueMoverDinero = true;
                    porcProfesores = 100 - porcProfesores;
                    objetivoNivelProfesores = new Vector3(-1.29f, porcProfesores/100f * 1.35f + posicionCero, 7.16f);
                    hayQueMoverProfesores = true;
                    porcAlumnos = 100 - porcAlumnos;
                    objetivoNivelAlumnos = new Vector3(1.37f, porcAlumnos/100f * 1.35f + posicionCero, 7.16f);
                    hayQueMoverAlumnos = true;
                    porcCastillo = 100 - porcCastillo;
                    objetivoNivelCastillo = new Vector3(-3.998f, porcCastillo/100f * 1.35f + posicionCero, 7.16f);
                    hayQueMoverCastillo = true;
                }
                
                proximasCartas[cuenta] = 57;
                cuenta++;
                miniObjeto7.SetActive(false);
                enviarUnaMas = false;
                recibioEvento = true;
        }
        //OBJETO 8
        else if((porcCastillo <= 0 || porcProfesores <= 0 || porcAlumnos <= 0 || porcDinero <= 0) && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto8 == 1)
        {
                // Object 8 raises every bar below 40, the empty one included, to 40 with target y
                // 0.4 * 1.35 + 6.86 = 7.4. Bars at 40 or above keep their value and target. Card
                // 58 is queued.
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().tengoObjeto8 = 2;
                
                //Todas las barras por debajo de 40 suben a 40
                if(porcCastillo < 40)
                {
                    porcCastillo = 40;
                    objetivoNivelCastillo = new Vector3(-3.998f, 7.4f, 7.16f);
                    hayQueMoverCastillo = true;
                }
                if(porcProfesores < 40)
                {
                    porcProfesores = 40;
                    objetivoNivelProfesores = new Vector3(-1.29f, 7.4f, 7.16f);
                    hayQueMoverProfesores = true;
                }
                if(porcAlumnos < 40)
                {
                    porcAlumnos = 40;
                    objetivoNivelAlumnos = new Vector3(1.37f, 7.4f, 7.16f);
                    hayQueMoverAlumnos = true;
                }
                if(porcDinero < 40)
                {
                    porcDinero = 40;
                    objetivoNivelDinero = new Vector3(4.03f, 7.4f, 7.16f);
                    hayQueMoverDinero = true;
                }
                
                proximasCartas[cuenta] = 58;
                cuenta++;
                miniObjeto8.SetActive(false);
                recibioEvento = true;
                enviarUnaMas = false;
        }
        
        //NEW PERSONAJES

        if(carta == 0 && respuesta == true) 
        {
            // A yes on card 0 queues card 1. Once personajes[42,3] is "1", the draw no longer
            // offers card 0.
            enviarUnaMas = false;
            proximasCartas[cuenta] = 1;
            cuenta++;
            recibioEvento = true;
        }

        if(carta == 1) 
        {
            // Cards 1, 2 and 3 form a chain: a yes moves on to 2, then 3, then 5, and a no at any
            // step goes to card 4.
            enviarUnaMas = false;
            if(respuesta) {
                proximasCartas[cuenta] = 2;
            } else {
                proximasCartas[cuenta] = 4;
            }
            cuenta++;
            recibioEvento = true;
        }
        if(carta == 2) 
        {
            enviarUnaMas = false;
            if(respuesta) {
                proximasCartas[cuenta] = 3;
            } else {
                proximasCartas[cuenta] = 4;
            }
            cuenta++;
            recibioEvento = true;
        }
        if(carta == 3) 
        {
            enviarUnaMas = false;
            if(respuesta) {
                proximasCartas[cuenta] = 5;
            } else {
                proximasCartas[cuenta] = 4;
            }
            cuenta++;
            recibioEvento = true;
        }

        //Personaje 42
        if(carta == 5) 
        {
            enviarUnaMas = false;
            // Card 5, on either answer, sets personajes[42,3] to "1" in GameData and queues card
            // 6.
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[42, 3] = "1";
            proximasCartas[cuenta] = 6;
            cuenta++;
            recibioEvento = true;
        }

        //Personaje 41
        if(carta == 7 && respuesta == true && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[41, 3] == "0") 
        {
            // Unlock events: a yes on cards 7, 9, 11, 13, 15, 19, 21, 25, 27 or 29 sets the
            // matching character flag (41, 39, 37, 15, 40, 27, 29, 35, 43, 62) to "1" and queues
            // the next card index. This happens only while the flag is still "0", and that column
            // is the one the draw requires not to be "0".
            enviarUnaMas = false;
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[41, 3] = "1";
            proximasCartas[cuenta] = 8;
            cuenta++;
            recibioEvento = true;
        }

        //Personaje 39
        if(carta == 9 && respuesta == true && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[39, 3] == "0") 
        {
            enviarUnaMas = false;
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[39, 3] = "1";
            proximasCartas[cuenta] = 10;
            cuenta++;
            recibioEvento = true;
        }

        //Personaje 37
        if(carta == 11 && respuesta == true && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[37, 3] == "0") 
        {
            enviarUnaMas = false;
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[37, 3] = "1";
            proximasCartas[cuenta] = 12;
            cuenta++;
            recibioEvento = true;
        }

        //Personaje 15
        if(carta == 13 && respuesta == true && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[15, 3] == "0") 
        {
            enviarUnaMas = false;
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[15, 3] = "1";
            proximasCartas[cuenta] = 14;
            cuenta++;
            recibioEvento = true;
        }

        //Personaje 40
        if(carta == 15 && respuesta == true && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[40, 3] == "0") 
        {
            enviarUnaMas = false;
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[40, 3] = "1";
            proximasCartas[cuenta] = 16;
            cuenta++;
            recibioEvento = true;
        }

        //Personaje 32
        if(carta == 17 && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[32, 3] == "0") 
        {
            // Card 17 unlocks character 32 on either answer; there is no yes test here.
            enviarUnaMas = false;
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[32, 3] = "1";
            proximasCartas[cuenta] = 18;
            cuenta++;
            recibioEvento = true;
        }

        //Personaje 27
        if(carta == 19 && respuesta == true && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[27, 3] == "0") 
        {
            enviarUnaMas = false;
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[27, 3] = "1";
            proximasCartas[cuenta] = 20;
            cuenta++;
            recibioEvento = true;
        }

        //Personaje 29
        if(carta == 21 && respuesta == true && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[29, 3] == "0") 
        {
            enviarUnaMas = false;
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[29, 3] = "1";
            proximasCartas[cuenta] = 22;
            cuenta++;
            recibioEvento = true;
        }

        //Personaje 34
        if(carta == 23 && respuesta == false && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[34, 3] == "0") 
        {
            // Card 23 unlocks character 34 only on a no answer.
            enviarUnaMas = false;
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[34, 3] = "1";
            proximasCartas[cuenta] = 24;
            cuenta++;
            recibioEvento = true;
        }

        //Personaje 35
        if(carta == 25 && respuesta == true && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[35, 3] == "0") 
        {
            enviarUnaMas = false;
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[35, 3] = "1";
            proximasCartas[cuenta] = 26;
            cuenta++;
            recibioEvento = true;
        }

        //Walpurgis: 43
        if(carta == 27 && respuesta == true && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[43, 3] == "0") 
        {
            enviarUnaMas = false;
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[43, 3] = "1";
            proximasCartas[cuenta] = 28;
            cuenta++;
            recibioEvento = true;
        }

        //Unicornio: 62
        if(carta == 29 && respuesta == true && GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[62, 3] == "0") 
        {
            enviarUnaMas = false;
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().personajes[62, 3] = "1";
            proximasCartas[cuenta] = 30;
            cuenta++;
            recibioEvento = true;
        }

        //Muerte carta 31
        if(carta == 31) 
        {
            // Card 31 ends the round with death code 16. It copies the name and days into GameData
            // before loading the "Muerte" scene, and enviarUnaMas is false so no new card is
            // dealt.
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimaMuerte = 16;
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimoNombreHeadmaster = headmasterName;
            GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimosDaysAsHeadmaster = daysAsHeadmaster;
            SceneManager.LoadScene("Muerte");
            enviarUnaMas = false;
        } else if(daysAsHeadmaster >= 28105)
        {
            // When any card other than 31 is answered with the days at 28105 or more, card 31 is
            // queued next. Since days grow by 7 per card, that happens from the 4016th card on
            // (4015 * 7 = 28105). The bar values are reset to 100 while their sprites stay where
            // they are.
            enviarUnaMas = false;
            proximasCartas[cuenta] = 31;
            cuenta++;
            porcCastillo = 100;
            porcProfesores = 100;
            porcAlumnos = 100;
            porcDinero = 100;
            recibioEvento = true;
        }

        if(carta == 32) 
        {
            // Card 32, which the roll in AddCardToQueue can place in the queue, is always followed
            // by card 33.
            enviarUnaMas = false;
            proximasCartas[cuenta] = 33;
            cuenta++;
            recibioEvento = true;
        }

        if(carta == 100 && respuesta == true) 
        {
            // A yes on card 100 starts a branching run of cards. Card 91 leads to 92. Card 92 goes
            // to 93 on yes or 96 on no. Card 93 goes to 94 or 95. Card 94 goes to 97 on yes or
            // back to 93 on no. Card 95 goes to 98 or 99.
            enviarUnaMas = false;
            proximasCartas[cuenta] = 91;
            cuenta++;
            recibioEvento = true;
        }

        if(carta == 91) 
        {
            enviarUnaMas = false;
            proximasCartas[cuenta] = 92;
            cuenta++;
            recibioEvento = true;
        }

        if(carta == 92 && respuesta == true) 
        {
            enviarUnaMas = false;
            proximasCartas[cuenta] = 93;
            cuenta++;
            recibioEvento = true;
        }
        // Both answers on card 92 are handled, so it always queues a card, either 93 or 96.
        if(carta == 92 && respuesta == false) 
        {
            enviarUnaMas = false;
            proximasCartas[cuenta] = 96;
            cuenta++;
            recibioEvento = true;
        }
        if(carta == 93 && respuesta == true) 
        {
            enviarUnaMas = false;
            proximasCartas[cuenta] = 94;
            cuenta++;
            recibioEvento = true;
        }
        if(carta == 93 && respuesta == false) 
        {
            enviarUnaMas = false;
            proximasCartas[cuenta] = 95;
            cuenta++;
            recibioEvento = true;
        }
        if(carta == 94 && respuesta == true) 
        {
            enviarUnaMas = false;
            proximasCartas[cuenta] = 97;
            cuenta++;
            recibioEvento = true;
        }
        if(carta == 94 && respuesta == false) 
        {
            enviarUnaMas = false;
            // A no on card 94 sends the player back to card 93, so this part can repeat any number
            // of times.
            proximasCartas[cuenta] = 93;
            cuenta++;
            recibioEvento = true;
        }
        if(carta == 95 && respuesta == true) 
        {
            enviarUnaMas = false;
            proximasCartas[cuenta] = 98;
            cuenta++;
            recibioEvento = true;
        }
        if(carta == 95 && respuesta == false) 
        {
            enviarUnaMas = false;
            proximasCartas[cuenta] = 99;
            cuenta++;
            recibioEvento = true;
        }
        if(carta == 96) 
        {
            // Cards 96, 97 and 99 end the round, with codes 18, 17 and 19, only if a bar is still
            // at 0 after the rescue checks above. Otherwise they fall through to the normal flow,
            // as card 98 does, since it has no handler.
            if(porcCastillo <= 0 || porcProfesores <= 0 || porcAlumnos <= 0 || porcDinero <= 0)
            {
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimaMuerte = 18;
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimoNombreHeadmaster = headmasterName;
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimosDaysAsHeadmaster = daysAsHeadmaster;
                SceneManager.LoadScene("Muerte");
                enviarUnaMas = false;
            }
        }
        if(carta == 97) 
        {
            if(porcCastillo <= 0 || porcProfesores <= 0 || porcAlumnos <= 0 || porcDinero <= 0)
            {
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimaMuerte = 17;
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimoNombreHeadmaster = headmasterName;
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimosDaysAsHeadmaster = daysAsHeadmaster;
                SceneManager.LoadScene("Muerte");
                enviarUnaMas = false;
            }
        }
        if(carta == 99) 
        {
            if(porcCastillo <= 0 || porcProfesores <= 0 || porcAlumnos <= 0 || porcDinero <= 0)
            {
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimaMuerte = 19;
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimoNombreHeadmaster = headmasterName;
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimosDaysAsHeadmaster = daysAsHeadmaster;
                SceneManager.LoadScene("Muerte");
                enviarUnaMas = false;
            }
        }

        //Guardamos cada valor que haya cambiado (object, flag, character) para que al volver a inciar la aplicación, no pueda pasarse de nivel ni perder al personaje por abrir y cerrar la app.
        GameObject.Find("ControladorDeDatos").GetComponent<GameData>().GuardarPartida();
        //Con el valor de enviarUnaMas decido si envío una nueva carta o no
        if(enviarUnaMas == true)
        {
            //Ahora en el caso de acabarse los valores, se gestionará una muerte diferente
                if(porcCastillo <= 0 || porcProfesores <= 0 || porcAlumnos <= 0 || porcDinero <= 0)
                {
                    //Echo un vistazo a si la carta recibida fue la 388
                    if(carta == 388)
                    {
                        GestionarMuerte();
                    } else {
                        // Any card other than 388, answered with a bar at 0 and no event, forces
                        // card 388 into slot 1, the next card shown. Its answer then calls
                        // GestionarMuerte if a bar is still empty. GestionarRespuesta ignores
                        // deltas on an empty bar, so only a rescue object can avoid that.
                        proximasCartas[1] = 388;
                        CrearNuevaCarta();
                    }
                } else 
                {
                    CrearNuevaCarta();
                }
            
        } else if(recibioEvento == true)
        {
            // An event queued a card and skipped the loss check, so the queued card is shown even
            // with an empty bar. The check runs on the next answer that no event claims. When
            // neither flag is set, a death branch ran and no card is dealt.
            CrearNuevaCarta();
        }
    }

    //Decide cómo ha muerto el personaje y lo envía a la escena "Muerte"
    public void GestionarMuerte()
    {
        // Death codes run 0 to 3 for an empty Castillo, 4 to 7 for Profesores, 8 to 11 for Alumnos
        // and 12 to 15 for Dinero. Within a group the base code applies unless another bar is at
        // least 80; then the code names the highest such bar, with ties going to the bar checked
        // first. Example: Castillo 0, Profesores 85, Alumnos 90, Dinero 10 gives 2.
        if(porcCastillo <= 0)
        {
            if(porcProfesores >= 80 && porcProfesores >= porcAlumnos && porcProfesores >= porcDinero)
            {
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimaMuerte = 1;
            }else if(porcAlumnos >= 80 && porcAlumnos >= porcDinero)
            {
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimaMuerte = 2;
            }else if(porcDinero >= 80)
            {
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimaMuerte = 3;
            } else
            {
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimaMuerte = 0;
            }
        }
        // These are separate ifs, so when several bars are empty the last matching group wins:
        // Dinero over Alumnos, over Profesores, over Castillo.
        if(porcProfesores <= 0)
        {
            if(porcCastillo >= 80 && porcCastillo >= porcAlumnos && porcCastillo >= porcDinero)
            {
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimaMuerte = 5;
            }else if(porcAlumnos >= 80 && porcAlumnos >= porcDinero)
            {
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimaMuerte = 6;
            }else if(porcDinero >= 80)
            {
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimaMuerte = 7;
            }else
            {
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimaMuerte = 4;
            }
        }
        if(porcAlumnos <= 0)
        {
            if(porcCastillo >= 80 && porcCastillo >= porcProfesores && porcCastillo >= porcDinero)
            {
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimaMuerte = 9;
            }else if(porcProfesores >= 80 && porcProfesores >= porcDinero)
            {
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimaMuerte = 10;
            }else if(porcDinero >= 80)
            {
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimaMuerte = 11;
            }else
            {
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimaMuerte = 8;
            }
        }
        if(porcDinero <= 0)
        {
            if(porcCastillo >= 80 && porcCastillo >= porcProfesores && porcCastillo >= porcAlumnos)
            {
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimaMuerte = 13;
            }else if(porcProfesores >= 80 && porcProfesores >= porcAlumnos)
            {
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimaMuerte = 14;
            }else if(porcAlumnos >= 80)
            {
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimaMuerte = 15;
            }else
            {
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimaMuerte = 12;
            }
        }
        // Copies the name and days into GameData, then loads the "Muerte" scene by name, so that
        // scene must be included in the build.
        GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimoNombreHeadmaster = headmasterName;
        GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimosDaysAsHeadmaster = daysAsHeadmaster;
        SceneManager.LoadScene("Muerte");
    }
    
    //Cambia el color de las barras verticales para mostrar si sube o baja
    IEnumerator AnimacionVerdeRoja(int verde, int nivel)
    {
        // A verde of 1 gives green and any other value gives red. A nivel of 1 to 4 picks the
        // Castillo, Profesores, Alumnos or Dinero bar, and any other value changes nothing. This
        // first loop fades from white toward the color.
        float contadorTiempoColor = 0f;
        while (contadorTiempoColor < 1f)
        {
            if(verde == 1)
            {
                if(nivel == 1)
                {
                    nivelCastillo.GetComponent<SpriteRenderer>().color = Color.Lerp(colorBlanco, colorVerde, contadorTiempoColor);
                }
                if(nivel == 2)
                {
                    nivelProfesores.GetComponent<SpriteRenderer>().color = Color.Lerp(colorBlanco, colorVerde, contadorTiempoColor);
                }
                if(nivel == 3)
                {
                    nivelAlumnos.GetComponent<SpriteRenderer>().color = Color.Lerp(colorBlanco, colorVerde, contadorTiempoColor);
                }
                if(nivel == 4)
                {
                    nivelDinero.GetComponent<SpriteRenderer>().color = Color.Lerp(colorBlanco, colorVerde, contadorTiempoColor);
                }
            }else{
                if(nivel == 1)
                {
                    nivelCastillo.GetComponent<SpriteRenderer>().color = Color.Lerp(colorBlanco, colorRojo, contadorTiempoColor);
                }
                if(nivel == 2)
                {
                    nivelProfesores.GetComponent<SpriteRenderer>().color = Color.Lerp(colorBlanco, colorRojo, contadorTiempoColor);
                }
                if(nivel == 3)
                {
                    nivelAlumnos.GetComponent<SpriteRenderer>().color = Color.Lerp(colorBlanco, colorRojo, contadorTiempoColor);
                }
                if(nivel == 4)
                {
                    nivelDinero.GetComponent<SpriteRenderer>().color = Color.Lerp(colorBlanco, colorRojo, contadorTiempoColor);
                }
            }
            // Progress grows by deltaTime/0.4 on each step, with a wait of about 1/60 s between
            // steps. At one step per frame each phase therefore lasts about 0.4 s, roughly 24
            // steps at 60 fps.
            contadorTiempoColor += Time.deltaTime/0.4f;
            yield return new WaitForSeconds(0.016666668f);
        }

        // The second phase restarts progress at 0 and fades from the color back to white at the
        // same rate, for about 0.8 s of animation in total.
        contadorTiempoColor = 0f;
        while (contadorTiempoColor < 1f)
        {
            if(verde == 1)
            {
                if(nivel == 1)
                {
                    nivelCastillo.GetComponent<SpriteRenderer>().color = Color.Lerp(colorVerde, colorBlanco, contadorTiempoColor);
                }
                if(nivel == 2)
                {
                    nivelProfesores.GetComponent<SpriteRenderer>().color = Color.Lerp(colorVerde, colorBlanco, contadorTiempoColor);
                }
                if(nivel == 3)
                {
                    nivelAlumnos.GetComponent<SpriteRenderer>().color = Color.Lerp(colorVerde, colorBlanco, contadorTiempoColor);
                }
                if(nivel == 4)
                {
                    nivelDinero.GetComponent<SpriteRenderer>().color = Color.Lerp(colorVerde, colorBlanco, contadorTiempoColor);
                }
            }else{
                if(nivel == 1)
                {
                    nivelCastillo.GetComponent<SpriteRenderer>().color = Color.Lerp(colorRojo, colorBlanco, contadorTiempoColor);
                }
                if(nivel == 2)
                {
                    nivelProfesores.GetComponent<SpriteRenderer>().color = Color.Lerp(colorRojo, colorBlanco, contadorTiempoColor);
                }
                if(nivel == 3)
                {
                    nivelAlumnos.GetComponent<SpriteRenderer>().color = Color.Lerp(colorRojo, colorBlanco, contadorTiempoColor);
                }
                if(nivel == 4)
                {
                    nivelDinero.GetComponent<SpriteRenderer>().color = Color.Lerp(colorRojo, colorBlanco, contadorTiempoColor);
                }
            }
            contadorTiempoColor += Time.deltaTime/0.4f;
            yield return new WaitForSeconds(0.016666668f);
        }
    }

    //Conseguir la imagen de cada carta
    public Sprite ConseguirImagenCarta(int personaje)
    {
        // Maps a character index, taken from cartas column 0 and parsed by the callers, to a
        // sprite. Indices 0 to 43 are characters, 44 to 59 are object sprites and 60 to 71 are
        // other illustrations; any other value gets nuevoPersonaje. Indices 43 and 62 match the
        // personajes flag rows 43 and 62 used in the unlock events.
        switch(personaje){
            case 0: {
                //sara
                return sara;}
            case 1: {
                //robert
                return robert;}
            case 2: {
                //brian
                return brian;}
            case 3: {
                //brenda
                return brenda;}
            case 4: {
                //laura
                return laura;}
            case 5: {
                //tommy
                return tommy;}
            case 6: {
                //john
                return john;}
            case 7: {
                //cailoren
                return cailoren;}
            case 8: {
                //vincent
                return vincent;}
            case 9: {
                //benedict
                return benedict;}
            case 10: {
                //lisa
                return lisa;}
            case 11: {
                //sophie
                return sophie;}
            case 12: {
                //greg
                return greg;}
            case 13: {
                //ursula
                return ursula;}
            case 14: {
                //peter
                return peter;}
            case 15: {
                //tom
                return tom;}
            case 16: {
                //oliver
                return oliver;}
            case 17: {
                //rotkliff
                return rotkliff;}
            case 18: {
                //bertrand
                return bertrand;}
            case 19: {
                //penelope
                return penelope;}
            case 20: {
                //alphard
                return alphard;}
            case 21: {
                //tobias
                return tobias;}
            case 22: {
                //hesper
                return hesper;}
            case 23: {
                //carl
                return carl;}
            case 24: {
                //erica
                return erica;}
            case 25: {
                //bradlus
                return bradlus;}
            case 26: {
                //gemma
                return gemma;}
            case 27: {
                //sally
                return sally;}
            case 28: {
                //mcmillan
                return mcmillan;}
            case 29: {
                //stanley
                return stanley;}
            case 30: {
                //royle
                return royle;}
            case 31: {
                //loreen
                return loreen;}
            case 32: {
                //travis
                return travis;}
            case 33: {
                //walter
                return walter;}
            case 34: {
                //meryl
                return meryl;}
            case 35: {
                //henry
                return henry;}
            case 36: {
                //calipso
                return calipso;}
            case 37: {
                //hefestus
                return hefestus;}
            case 38: {
                //kally
                return kally;}
            case 39: {
                //minerva
                return minerva;}
            case 40: {
                //copernicus
                return copernicus;}
            case 41: {
                //phoenix
                return phoenix;}
            case 42: {
                //master
                return master;}
            case 43: {
                //walpurgis
                return walpurgis;}
            case 44: {
                return objeto1a;}
            case 45: {
                return objeto2a;}
            case 46: {
                return objeto3a;}
            case 47: {
                return objeto4a;}
            case 48: {
                return objeto5a;}
            case 49: {
                return objeto6a;}
            case 50: {
                return objeto7a;}
            case 51: {
                return objeto8a;}
            case 52: {
                return objeto1b;}
            case 53: {
                return objeto2b;}
            case 54: {
                return objeto3b;}
            case 55: {
                return objeto4b;}
            case 56: {
                return objeto5b;}
            case 57: {
                return objeto6b;}
            case 58: {
                return objeto7b;}
            case 59: {
                return objeto8b;}
            // Index 60 returns the same sprite as the default case.
            case 60: {
                //new character
                return nuevoPersonaje;}
            case 61: {
                //jubilado
                return jubilado;}
            case 62: {
                //unicorn
                return unicornio;}
            case 63: {
                //pasadizo
                return pasadizo;}
            case 64: {
                //bosque
                return bosque;}
            case 65: {
                //destruccion
                return destruccion;}
            case 66: {
                //victoria terrible
                return victoriaTerrible;}
            case 67: {
                //victoria
                return victoria;}
            case 68: {
                //derrota
                return derrota;}
            case 69: {
                //derrota humillante
                return derrotaHumillante;}
            case 70: {
                //Bienvenida
                return welcome;}
            case 71: {
                //Last letter
                return lastLetter;}
            default: {
                return nuevoPersonaje;
            }
        }
    }

    //Toma la longitud de los arrays de Personajes y Cartas (Evitando coger las líneas vacías al final que son identificadas por 0990, y las de tipo 5)
    private int LongitudArray(string[,] elArray, int campos)
    {
        // Counts rows, not a prefix: the row count is elArray.Length / campos (29 for the card
        // table). A row counts only when column 0 is not "0990" and column 2 is not "5". For
        // example, 120 rows with 10 marked "0990" give 110.
        int longitud = 0;
        // campos must equal the array's column count; otherwise Length / campos gives the wrong
        // number of rows.
        for(int i = 0; i < elArray.Length/campos; i++)
        {
            if(elArray[i, 0] != "0990"){
            if(elArray[i, 2] != "5")
            {
                longitud += 1;
            }
            }
        }
        return longitud;
    }

}
