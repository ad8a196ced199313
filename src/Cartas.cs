/*
 * Drives one swipeable card: dragging moves and tilts it with the pointer, fades in the yes or no
 * answer over a darkened backdrop, and shows big or small dots for each of the four stats that
 * answer would change. Update reads the drag flag set by OnMouseDrag, while OnMouseUp clears it,
 * decides whether the swipe went far enough, reports the answer to
 * ControladorJuego.GestionarRespuesta and sets a move flag. Update then slides the card to x = 12
 * or -12 and destroys it there. Horizontal pointer thresholds are fractions of Screen.height, not
 * Screen.width.
 */
using UnityEngine;
using TMPro;

public class Cartas : MonoBehaviour
{
    float mXpos;
    Vector3 rotacion;
    float porcAlfa, porcAlfaPuntos;
    bool mueveDerecha, mueveIzquierda;
    float posicionX;
    bool estaHaciendoDrag;
    /// <summary>
    /// Which side the dots were last shown for, so switching sides hides the previous set before
    /// showing the new one.
    /// </summary>
    bool apuntabaHaciaDerecha, apuntabaHaciaIzquierda;
    /// <summary>
    /// Off-screen end points for a yes and a no swipe; Update destroys the card once it sits on
    /// either.
    /// </summary>
    Vector3 destinoSi = new Vector3(12.0f, -1.65f, 7.16f);
    Vector3 destinoNo = new Vector3(-12.0f, -1.65f, 7.16f);
    /// <summary>
    /// Pointer x in pixels at press time; every drag offset is measured from it.
    /// </summary>
    float posInicialDedoX;
    /// <summary>
    /// Card world x captured in Start, the base that drag offsets are added to.
    /// </summary>
    float posInicialCartaX;
    float nuevaPosicion;
    public GameObject controladorDeJuego;
    public GameObject textoCarta;
    public GameObject textoNombrePersonaje;
    public GameObject respuestaSi;
    public GameObject respuestaNo;
    public GameObject fondoRespuesta;
    public GameObject puntoGrandeCastillo;
    public GameObject puntoGrandeProfesores;
    public GameObject puntoGrandeAlumnos;
    public GameObject puntoGrandeDinero;
    public GameObject puntoPequenoCastillo;
    public GameObject puntoPequenoProfesores;
    public GameObject puntoPequenoAlumnos;
    public GameObject puntoPequenoDinero;
    /// <summary>
    /// Stat changes for a yes and a no answer; here only their magnitudes are read, to pick the dot
    /// size.
    /// </summary>
    public int siCastillo, siProfesores, siAlumnos, siDinero;
    public int noCastillo, noProfesores, noAlumnos, noDinero;
    public GameObject CartaFace;
    SpriteRenderer spriteRenderer;
    public Sprite imagenRecibida;

    /// <summary>
    /// Caches the face renderer before applying the received sprite, since CambiarImagenCarta
    /// writes through that cached renderer.
    /// </summary>
    void Start()
    {
        spriteRenderer = CartaFace.GetComponent<SpriteRenderer>();
        CambiarImagenCarta(imagenRecibida);
        posInicialCartaX = transform.position.x;
    }

    void Update()
    {
        // The dot preview runs only while a drag is in progress.
        if (estaHaciendoDrag)
        {
            mXpos = Input.mousePosition.x;
            // A band from 0.26 to 0.312 of the screen height is a dead zone; with height 1920 that
            // is pixels 499.2 to 599.04, and inside it every dot is hidden and both side flags
            // reset.
            if (mXpos > Screen.height * 0.312f || mXpos < Screen.height * 0.26f)
            {
                // Outside the dead zone, anything above 0.286 of the height can only lie right of
                // the band, so this branch previews the yes answer.
                if (mXpos > Screen.height * 0.286f)
                {
                    // When the pointer jumps straight from the left side without passing the dead
                    // zone, the no dots are cleared first so they don't mix with the yes dots.
                    if (apuntabaHaciaIzquierda)
                    {
                        puntoGrandeCastillo.SetActive(false);
                        puntoGrandeProfesores.SetActive(false);
                        puntoGrandeAlumnos.SetActive(false);
                        puntoGrandeDinero.SetActive(false);
                        puntoPequenoCastillo.SetActive(false);
                        puntoPequenoProfesores.SetActive(false);
                        puntoPequenoAlumnos.SetActive(false);
                        puntoPequenoDinero.SetActive(false);
                    }
                    apuntabaHaciaDerecha = true;
                    // Dot alpha grows with distance past the band's right edge, reaching 1 after
                    // 450 pixels; with height 1920 and the pointer at 824.04, (824.04 - 599.04) /
                    // 450 = 0.5.
                    porcAlfaPuntos = ((mXpos - (Screen.height * 0.312f))/ 450.0f);
                    if (porcAlfaPuntos > 1.0f)
                        porcAlfaPuntos = 1.0f;
                    puntoGrandeCastillo.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, porcAlfaPuntos);
                    puntoGrandeProfesores.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, porcAlfaPuntos);
                    puntoGrandeAlumnos.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, porcAlfaPuntos);
                    puntoGrandeDinero.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, porcAlfaPuntos);
                    puntoPequenoCastillo.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, porcAlfaPuntos);
                    puntoPequenoProfesores.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, porcAlfaPuntos);
                    puntoPequenoAlumnos.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, porcAlfaPuntos);
                    puntoPequenoDinero.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, porcAlfaPuntos);
                    // A change of 20 or more either way shows the big dot, 10 to 19 the small one,
                    // under 10 none; e.g. siCastillo = -15 shows only the small castle dot.
                    if (siCastillo >= 20 || siCastillo <= -20)
                        puntoGrandeCastillo.SetActive(true);
                    else if (siCastillo >= 10 || siCastillo <= -10)
                        puntoPequenoCastillo.SetActive(true);
                    if (siProfesores >= 20 || siProfesores <= -20)
                        puntoGrandeProfesores.SetActive(true);
                    else if (siProfesores >= 10 || siProfesores <= -10)
                        puntoPequenoProfesores.SetActive(true);
                    if (siAlumnos >= 20 || siAlumnos <= -20)
                        puntoGrandeAlumnos.SetActive(true);
                    else if (siAlumnos >= 10 || siAlumnos <= -10)
                        puntoPequenoAlumnos.SetActive(true);
                    if (siDinero >= 20 || siDinero <= -20)
                        puntoGrandeDinero.SetActive(true);
                    else if (siDinero >= 10 || siDinero <= -10)
                        puntoPequenoDinero.SetActive(true);
                }
                else
                {
                    if (apuntabaHaciaDerecha)
                    {
                        puntoGrandeCastillo.SetActive(false);
                        puntoGrandeProfesores.SetActive(false);
                        puntoGrandeAlumnos.SetActive(false);
                        puntoGrandeDinero.SetActive(false);
                        puntoPequenoCastillo.SetActive(false);
                        puntoPequenoProfesores.SetActive(false);
                        puntoPequenoAlumnos.SetActive(false);
                        puntoPequenoDinero.SetActive(false);
                    }
                    apuntabaHaciaIzquierda = true;
                    // Mirror of the right side: alpha grows with distance left of 0.26 of the
                    // height, capped at 1.
                    porcAlfaPuntos = (((Screen.height * 0.26f) - mXpos) / 450.0f);
                    if (porcAlfaPuntos > 1.0f)
                        porcAlfaPuntos = 1.0f;
                    puntoGrandeCastillo.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, porcAlfaPuntos);
                    puntoGrandeProfesores.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, porcAlfaPuntos);
                    puntoGrandeAlumnos.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, porcAlfaPuntos);
                    puntoGrandeDinero.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, porcAlfaPuntos);
                    puntoPequenoCastillo.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, porcAlfaPuntos);
                    puntoPequenoProfesores.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, porcAlfaPuntos);
                    puntoPequenoAlumnos.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, porcAlfaPuntos);
                    puntoPequenoDinero.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, porcAlfaPuntos);
                    // Same size rule as for yes, applied to the no values.
                    if (noCastillo >= 20 || noCastillo <= -20)
                        puntoGrandeCastillo.SetActive(true);
                    else if (noCastillo >= 10 || noCastillo <= -10)
                        puntoPequenoCastillo.SetActive(true);
                    if (noProfesores >= 20 || noProfesores <= -20)
                        puntoGrandeProfesores.SetActive(true);
                    else if (noProfesores >= 10 || noProfesores <= -10)
                        puntoPequenoProfesores.SetActive(true);
                    if (noAlumnos >= 20 || noAlumnos <= -20)
                        puntoGrandeAlumnos.SetActive(true);
                    else if (noAlumnos >= 10 || noAlumnos <= -10)
                        puntoPequenoAlumnos.SetActive(true);
                    if (noDinero >= 20 || noDinero <= -20)
                        puntoGrandeDinero.SetActive(true);
                    else if (noDinero >= 10 || noDinero <= -10)
                        puntoPequenoDinero.SetActive(true);
                }
            }
            else
            {
                puntoGrandeCastillo.SetActive(false);
                puntoGrandeProfesores.SetActive(false);
                puntoGrandeAlumnos.SetActive(false);
                puntoGrandeDinero.SetActive(false);
                puntoPequenoCastillo.SetActive(false);
                puntoPequenoProfesores.SetActive(false);
                puntoPequenoAlumnos.SetActive(false);
                puntoPequenoDinero.SetActive(false);
                apuntabaHaciaDerecha = false;
                apuntabaHaciaIzquierda = false;
            }
        }

        // After release the card slides one world unit per frame toward its side, clamped at 12 so
        // it lands exactly on the destination.
        if (mueveDerecha)
        {
            posicionX = transform.position.x;
            posicionX++;
            if (posicionX > 12.0f)
                posicionX = 12.0f;
            // y and z are forced to the destination values so the distance check below can reach
            // zero.
            transform.position = new Vector3(posicionX, -1.65f, 7.16f);
        }
        else if (mueveIzquierda)
        {
            posicionX = transform.position.x;
            posicionX--;
            if (posicionX < -12.0f)
                posicionX = -12.0f;
            transform.position = new Vector3(posicionX, -1.65f, 7.16f);
        }
        if (Vector3.Distance(transform.position, destinoSi) < 0.00001f || Vector3.Distance(transform.position, destinoNo) < 0.00001f)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Stores where the press began; OnMouseDrag measures every offset from it.
    /// </summary>
    void OnMouseDown()
    {
        posInicialDedoX = Input.mousePosition.x;
    }
    void OnMouseDrag()
    {
        estaHaciendoDrag = true;
        // The pointer offset in pixels is added to the start x and the sum divided by 108; with
        // start x 0, a 216-pixel drag puts the card at x = 2.
        nuevaPosicion = (posInicialCartaX + (Input.mousePosition.x - posInicialDedoX)) / 108;
        transform.position = new Vector3(nuevaPosicion, transform.position.y, transform.position.z);
        // The darkened backdrop is shown only when the yes answer has text.
        if (respuestaSi.GetComponent<TextMeshProUGUI>().text != string.Empty)
            fondoRespuesta.SetActive(true);

        rotacion = transform.rotation.eulerAngles;
        // Tilt follows the same offset: 120 pixels to the right gives 2 degrees on z.
        rotacion.z = (Input.mousePosition.x - posInicialDedoX) / 60;
        transform.rotation = Quaternion.Euler(rotacion.x, rotacion.y, rotacion.z);

        // The side is picked from the screen's horizontal middle, while the fade uses the
        // height-based edges.
        if (Input.mousePosition.x > (Screen.width / 2.0f))
        {
            porcAlfa = ((Input.mousePosition.x - (Screen.height * 0.312f))/ 450.0f);
            if (porcAlfa > 1.0f)
                porcAlfa = 1.0f;
            respuestaSi.GetComponent<CanvasGroup>().alpha = porcAlfa;
            // The answer text may reach full opacity, but the backdrop is kept at most 0.63 dark.
            if (porcAlfa > 0.63f)
                porcAlfa = 0.63f;
            fondoRespuesta.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, porcAlfa);
            respuestaSi.SetActive(true);
            respuestaNo.SetActive(false);
        }
        else
        {
            porcAlfa = (((Screen.height * 0.26f) - Input.mousePosition.x) / 450.0f);
            if (porcAlfa > 1.0f)
                porcAlfa = 1.0f;
            respuestaNo.GetComponent<CanvasGroup>().alpha = porcAlfa;
            if (porcAlfa > 0.63f)
                porcAlfa = 0.63f;
            fondoRespuesta.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, porcAlfa);
            respuestaSi.SetActive(false);
            respuestaNo.SetActive(true);
        }
    }
    
    void OnMouseUp()
    {
        estaHaciendoDrag = false;
        // A swipe counts only if released beyond 0.468 or below 0.104 of the screen height; with
        // height 1920 that is past 898.56 or under 199.68 pixels.
        if (Input.mousePosition.x > (Screen.height * 0.468f) || Input.mousePosition.x < (Screen.height * 0.104f))
        {
            // The answer comes from which side of x = 0 the card sits, not from where the pointer
            // is.
            if (transform.position.x > 0.0f)
            {
                mueveDerecha = true;
                controladorDeJuego.GetComponent<ControladorJuego>().GestionarRespuesta(true);
            }
            else
            {
                mueveIzquierda = true;
                controladorDeJuego.GetComponent<ControladorJuego>().GestionarRespuesta(false);
            }
        }
        else
        {
            // A short swipe only straightens the tilt; the card's x stays where the drag left it.
            rotacion = transform.rotation.eulerAngles;
            rotacion.z = 0;
            transform.rotation = Quaternion.Euler(rotacion.x, rotacion.y, rotacion.z);
        }
        // Every release hides the answer, backdrop and dots and zeroes their alphas, so the next
        // drag starts from a blank preview.
        fondoRespuesta.SetActive(false);
        respuestaSi.SetActive(false);
        respuestaNo.SetActive(false);
        puntoGrandeCastillo.SetActive(false);
        puntoGrandeProfesores.SetActive(false);
        puntoGrandeAlumnos.SetActive(false);
        puntoGrandeDinero.SetActive(false);
        puntoPequenoCastillo.SetActive(false);
        puntoPequenoProfesores.SetActive(false);
        puntoPequenoAlumnos.SetActive(false);
        puntoPequenoDinero.SetActive(false);
        apuntabaHaciaDerecha = false;
        apuntabaHaciaIzquierda = false;
        fondoRespuesta.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
        respuestaSi.GetComponent<CanvasGroup>().alpha = 0.0f;
        respuestaNo.GetComponent<CanvasGroup>().alpha = 0.0f;
    }

    /// <summary>
    /// Writes through the renderer cached in Start, so a call before Start finds it unset.
    /// </summary>
    public void CambiarImagenCarta(Sprite imagen)
    {
        spriteRenderer.sprite = imagen;
    }
}
