using UnityEngine;

/// <summary>
/// Lleva la carta desde donde se crea hasta su sitio en la mesa, y entonces muestra su texto y el
/// nombre del personaje. A partir de ahí la carta queda en manos de Cartas.
/// </summary>
public class MovimientoCartasInicial : MonoBehaviour
{
    public GameObject textoCarta;
    public GameObject textoNombrePersonaje;
    Vector3 posicionFinal = new Vector3(0.0f, -1.65f, 7.16f);
    bool haLlegado = false;

    void Update()
    {
        if (haLlegado == false)
        {
            transform.position = Vector3.MoveTowards(transform.position, posicionFinal, 60.0f * Time.deltaTime);
            if (Vector3.Distance(transform.position, posicionFinal) < 0.00001f)
            {
                haLlegado = true;
                textoCarta.SetActive(true);
                textoNombrePersonaje.SetActive(true);
            }
        }
    }
}
