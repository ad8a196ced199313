/*
 * Starts loading the language scene asynchronously as soon as this object starts and, each frame
 * until the load finishes, mirrors its progress on a slider and a percentage label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class ControladorStart : MonoBehaviour
{
    AsyncOperation operation;
    public GameObject loadingScreen;
    public GameObject progressText;
    public Slider slider;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(CargarJuego());
    }

    IEnumerator CargarJuego()
    {
        operation = SceneManager.LoadSceneAsync("InicioIdiomas");
        loadingScreen.SetActive(true);

        while(!operation.isDone)
        {
            // Unity reports load progress only up to 0.9 before activation, so dividing by 0.9
            // stretches it to a full 0–1 range; a raw 0.9 shows as 100%.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            slider.value = progress;
            progressText.GetComponent<TextMeshProUGUI>().text = progress * 100f + "%";
            yield return null;
        }
    }
}
