/*
 * Builds the end-of-game screen for the last run, reading and writing everything through the
 * GameData component on the ControladorDeDatos object. Start adjusts the texts and home button for
 * a few exact screen sizes and plays one of two sounds. It then shows the localized name and text
 * stored in the fracasos row for cause index ultimaMuerte and writes a flag into that row. Next it
 * folds ultimosDaysAsHeadmaster into the three highscore slots, calls GuardarPartida, and last
 * picks the sprite for the cause. All of this runs once in Start; the class has no Update.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

/// <summary>
/// Every GameData access repeats GameObject.Find, so ControladorDeDatos must exist when Start runs;
/// otherwise GetComponent is called on null and throws.
/// </summary>
public class Muerte : MonoBehaviour
{
    /// <summary>
    /// Inspector references: nombreMuerte and textoMuerte need a TextMeshProUGUI and RectTransform,
    /// botonHome a RectTransform, and imagenMuerte a SpriteRenderer.
    /// </summary>
    public GameObject botonHome, textoBotonHome, nombreMuerte, textoMuerte, imagenMuerte;
    public AudioSource sonidoMuerte, sonidoJubilacion;
    /// <summary>
    /// One sprite per cause index: iNN is shown when ultimaMuerte equals NN, for 0 through 19.
    /// </summary>
    public Sprite i00, i01, i02, i03, i04, i05, i06, i07, i08, i09, i10, i11, i12, i13, i14, i15, i16, i17, i18, i19;

    SpriteRenderer spriteRenderer;

    /// <summary>
    /// Day counts parsed from column 1 of highscore rows 0, 1 and 2; a value of 0 is treated as an
    /// empty slot.
    /// </summary>
    int pH1, pH2, pH3;
    /// <summary>
    /// Copy of GameData.ultimosDaysAsHeadmaster; it is compared against the slots and written into
    /// whichever slot is chosen.
    /// </summary>
    int ultimoDaysAsHeadmaster;

    /// <summary>
    /// Pair of fracasos columns, element 0 for the name and element 1 for the text. It stays at its
    /// default {0, 0} when idioma is not 1 to 6, so both labels then show column 0.
    /// </summary>
    int[] campoSegunIdioma = new int[2];

    void Start()
    {

        // Layout changes only for these exact pixel sizes, and any other screen keeps the sizes
        // and positions set in the scene. Width 720 is tested without a height, so any height with
        // that width takes this branch.
        if (Screen.width == 720)
        {
            nombreMuerte.GetComponent<TextMeshProUGUI>().fontSize = 63;
            nombreMuerte.GetComponent<RectTransform>().anchoredPosition = new Vector3(nombreMuerte.GetComponent<RectTransform>().anchoredPosition.x, -37, 0);

            textoMuerte.GetComponent<TextMeshProUGUI>().fontSize = 48;
            textoMuerte.GetComponent<RectTransform>().anchoredPosition = new Vector3(textoMuerte.GetComponent<RectTransform>().anchoredPosition.x, 516, 0);

            botonHome.GetComponent<RectTransform>().sizeDelta = new Vector2(225, 225);
            botonHome.GetComponent<RectTransform>().anchoredPosition = new Vector3(botonHome.GetComponent<RectTransform>().anchoredPosition.x, 117, 0);

        }
        else if (Screen.height == 2160 && Screen.width == 1080)
        {
            // At 1080x2160 only the two texts change; the home button keeps its scene size and
            // position.
            nombreMuerte.GetComponent<TextMeshProUGUI>().fontSize = 90;
            nombreMuerte.GetComponent<RectTransform>().anchoredPosition = new Vector3(nombreMuerte.GetComponent<RectTransform>().anchoredPosition.x, -99, 0);

            textoMuerte.GetComponent<TextMeshProUGUI>().fontSize = 72;
            textoMuerte.GetComponent<RectTransform>().anchoredPosition = new Vector3(textoMuerte.GetComponent<RectTransform>().anchoredPosition.x, 720, 0);

        }
        else if (Screen.width == 1440 && Screen.height == 2560)
        {

            nombreMuerte.GetComponent<TextMeshProUGUI>().fontSize = 117;
            nombreMuerte.GetComponent<RectTransform>().anchoredPosition = new Vector3(nombreMuerte.GetComponent<RectTransform>().anchoredPosition.x, -115, 0);

            textoMuerte.GetComponent<TextMeshProUGUI>().fontSize = 93;
            textoMuerte.GetComponent<RectTransform>().anchoredPosition = new Vector3(textoMuerte.GetComponent<RectTransform>().anchoredPosition.x, 820, 0);

            botonHome.GetComponent<RectTransform>().sizeDelta = new Vector2(330, 300);
            botonHome.GetComponent<RectTransform>().anchoredPosition = new Vector3(botonHome.GetComponent<RectTransform>().anchoredPosition.x, 218, 0);
        }
        else if (Screen.width == 1440 && Screen.height == 2960)
        {
            nombreMuerte.GetComponent<TextMeshProUGUI>().fontSize = 123;
            nombreMuerte.GetComponent<RectTransform>().anchoredPosition = new Vector3(nombreMuerte.GetComponent<RectTransform>().anchoredPosition.x, -153, 0);

            textoMuerte.GetComponent<TextMeshProUGUI>().fontSize = 99;
            textoMuerte.GetComponent<RectTransform>().anchoredPosition = new Vector3(textoMuerte.GetComponent<RectTransform>().anchoredPosition.x, 909, 0);

            botonHome.GetComponent<RectTransform>().sizeDelta = new Vector2(330, 330);
            botonHome.GetComponent<RectTransform>().anchoredPosition = new Vector3(botonHome.GetComponent<RectTransform>().anchoredPosition.x, 218, 0);
        }

        // Nothing plays unless soundOn is set. Cause index 16 plays sonidoJubilacion and every
        // other index plays sonidoMuerte.
        if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().soundOn)
        {
            if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimaMuerte == 16)
            {
                sonidoJubilacion.Play();
            }
            else
            {
                sonidoMuerte.Play();
            }
        }

        //IDIOMAS
        if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma == 1)
        {
            // Each language maps to two adjacent fracasos columns, and column 2 is skipped because
            // the flag is written there below. For example, idioma 3 gives {5, 6}, so the name
            // comes from column 5 and the text from column 6.
            campoSegunIdioma = new int[] { 0, 1 };
        }
        else if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma == 2)
        {
            campoSegunIdioma = new int[] { 3, 4 };
        }
        else if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma == 3)
        {
            campoSegunIdioma = new int[] { 5, 6 };
        }
        else if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma == 4)
        {
            campoSegunIdioma = new int[] { 7, 8 };
        }
        else if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma == 5)
        {
            campoSegunIdioma = new int[] { 9, 10 };
        }
        else if (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().idioma == 6)
        {
            campoSegunIdioma = new int[] { 11, 12 };
        }


        // The row is the cause index ultimaMuerte. An index outside the fracasos rows throws
        // IndexOutOfRangeException here, before the flag, highscores, save or sprite steps run.
        nombreMuerte.GetComponent<TextMeshProUGUI>().text = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().fracasos[GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimaMuerte, campoSegunIdioma[0]];

        textoMuerte.GetComponent<TextMeshProUGUI>().text = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().fracasos[GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimaMuerte, campoSegunIdioma[1]];
        // Stores the string "1" in column 2 of the same row, a column no language mapping reads.
        // It is written before GuardarPartida is called further down.
        GameObject.Find("ControladorDeDatos").GetComponent<GameData>().fracasos[GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimaMuerte, 2] = "1";

        // int.Parse throws FormatException if a stored day count is not an integer string, which
        // stops Start before the save and the sprite choice.
        pH1 = int.Parse(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[0, 1]);
        pH2 = int.Parse(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[1, 1]);
        pH3 = int.Parse(GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[2, 1]);

        ultimoDaysAsHeadmaster = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimosDaysAsHeadmaster;

        // While any slot holds 0, the run goes into the first empty slot in the order 0, 1, 2,
        // whatever its score, and only one slot is written. Example: pH1 = 12, pH2 = 0, pH3 = 0
        // puts the new score in row 1.
        if (pH1 == 0 || pH2 == 0 || pH3 == 0)
        {
            if (pH1 == 0)
            {
                // Each slot row holds the name in column 0, the day count as text in column 1, and
                // DateTime.Now formatted with the current culture in column 2.
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[0, 0] = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimoNombreHeadmaster;
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[0, 1] = ultimoDaysAsHeadmaster.ToString();
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[0, 2] = System.DateTime.Now.ToString();
            }
            else if (pH2 == 0)
            {
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[1, 0] = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimoNombreHeadmaster;
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[1, 1] = ultimoDaysAsHeadmaster.ToString();
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[1, 2] = System.DateTime.Now.ToString();
            }
            else if (pH3 == 0)
            {
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[2, 0] = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimoNombreHeadmaster;
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[2, 1] = ultimoDaysAsHeadmaster.ToString();
                GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[2, 2] = System.DateTime.Now.ToString();
            }
        }
        else
        {
            // With all three slots filled, a new score enters only if it beats at least one stored
            // count, and then it replaces the lowest slot, which it therefore also beats. Example:
            // slots 40, 25, 30 and a new score of 28 replace row 1; a new score of 20 changes
            // nothing.
            if (pH1 < ultimoDaysAsHeadmaster || pH2 < ultimoDaysAsHeadmaster || pH3 < ultimoDaysAsHeadmaster)
            {
                // The first three branches handle a single strict minimum; the branches after them
                // settle ties for the lowest value.
                if (pH1 < pH2 && pH1 < pH3)
                {
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[0, 0] = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimoNombreHeadmaster;
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[0, 1] = ultimoDaysAsHeadmaster.ToString();
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[0, 2] = System.DateTime.Now.ToString();
                }
                else if (pH2 < pH1 && pH2 < pH3)
                {
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[1, 0] = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimoNombreHeadmaster;
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[1, 1] = ultimoDaysAsHeadmaster.ToString();
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[1, 2] = System.DateTime.Now.ToString();
                }
                else if (pH3 < pH1 && pH3 < pH2)
                {
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[2, 0] = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimoNombreHeadmaster;
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[2, 1] = ultimoDaysAsHeadmaster.ToString();
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[2, 2] = System.DateTime.Now.ToString();
                }
                else if (pH1 == pH2 && pH1 > pH3)
                {
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[2, 0] = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimoNombreHeadmaster;
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[2, 1] = ultimoDaysAsHeadmaster.ToString();
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[2, 2] = System.DateTime.Now.ToString();
                }
                else if (pH1 == pH3 && pH1 > pH2)
                {
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[1, 0] = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimoNombreHeadmaster;
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[1, 1] = ultimoDaysAsHeadmaster.ToString();
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[1, 2] = System.DateTime.Now.ToString();
                }
                else if (pH2 == pH3 & pH2 > pH1)
                {
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[0, 0] = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimoNombreHeadmaster;
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[0, 1] = ultimoDaysAsHeadmaster.ToString();
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[0, 2] = System.DateTime.Now.ToString();
                }
                else if (pH1 == pH2 && pH1 < pH3)
                {
                    // Rows 0 and 1 tie for lowest here, and row 1 is replaced.
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[1, 0] = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimoNombreHeadmaster;
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[1, 1] = ultimoDaysAsHeadmaster.ToString();
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[1, 2] = System.DateTime.Now.ToString();
                }
                else if (pH1 == pH3 && pH1 < pH2)
                {
                    // Rows 0 and 2 tie for lowest here, and row 2 is replaced.
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[2, 0] = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimoNombreHeadmaster;
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[2, 1] = ultimoDaysAsHeadmaster.ToString();
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[2, 2] = System.DateTime.Now.ToString();
                }
                else if (pH2 == pH3 && pH2 < pH1)
                {
                    // Rows 1 and 2 tie for lowest here, and row 2 is replaced.
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[2, 0] = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimoNombreHeadmaster;
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[2, 1] = ultimoDaysAsHeadmaster.ToString();
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[2, 2] = System.DateTime.Now.ToString();
                }
                else if (pH1 == pH2 && pH2 == pH3)
                {
                    // All three are equal, so only row 2 is replaced. Example: 30, 30, 30 with a
                    // new score of 31 overwrites row 2 and keeps rows 0 and 1.
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[2, 0] = GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimoNombreHeadmaster;
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[2, 1] = ultimoDaysAsHeadmaster.ToString();
                    GameObject.Find("ControladorDeDatos").GetComponent<GameData>().highscores[2, 2] = System.DateTime.Now.ToString();
                }
            }
        }


        // Called after the flag write and any highscore change, so both are already in GameData
        // when it runs.
        GameObject.Find("ControladorDeDatos").GetComponent<GameData>().GuardarPartida();

        //Cambio de imagen segun la causa de muerte:
        spriteRenderer = imagenMuerte.GetComponent<SpriteRenderer>();

        // The sprite is chosen last and uses the same ultimaMuerte index that picked the texts and
        // the sound.
        switch (GameObject.Find("ControladorDeDatos").GetComponent<GameData>().ultimaMuerte)
        {
            case 0:
                spriteRenderer.sprite = i00;
                break;
            case 1:
                spriteRenderer.sprite = i01;
                break;
            case 2:
                spriteRenderer.sprite = i02;
                break;
            case 3:
                spriteRenderer.sprite = i03;
                break;
            case 4:
                spriteRenderer.sprite = i04;
                break;
            case 5:
                spriteRenderer.sprite = i05;
                break;
            case 6:
                spriteRenderer.sprite = i06;
                break;
            case 7:
                spriteRenderer.sprite = i07;
                break;
            case 8:
                spriteRenderer.sprite = i08;
                break;
            case 9:
                spriteRenderer.sprite = i09;
                break;
            case 10:
                spriteRenderer.sprite = i10;
                break;
            case 11:
                spriteRenderer.sprite = i11;
                break;
            case 12:
                spriteRenderer.sprite = i12;
                break;
            case 13:
                spriteRenderer.sprite = i13;
                break;
            case 14:
                spriteRenderer.sprite = i14;
                break;
            case 15:
                spriteRenderer.sprite = i15;
                break;
            case 16:
                spriteRenderer.sprite = i16;
                break;
            case 17:
                spriteRenderer.sprite = i17;
                break;
            case 18:
                spriteRenderer.sprite = i18;
                break;
            case 19:
                spriteRenderer.sprite = i19;
                break;
            // Indices outside 0 to 19 fall back to i00.
            default:
                spriteRenderer.sprite = i00;
                break;
        }

    }

}
