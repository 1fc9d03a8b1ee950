using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement; /// < Som vi anvendr "Scene Manager"
using UnityEngine.UI;


public class SceneFading : MonoBehaviour
{

    public Image img; /// < bildet vi vil ha for hvert scene som loader inn
    public AnimationCurve curve; 


    void Start()
    {
        StartCoroutine(FadeIn()); /// < fader in bildet i starten av scenen.

   
    }

    public void FadeTo(string scene) /// < Animasjonen "Fadein og fade ut"
        {
        StartCoroutine(FadeOut(scene));
        }


    /// <summary>
    /// t runs from 2 down to 0, so the curve's first two seconds are sampled in reverse.
    /// </summary>
    IEnumerator FadeIn()
    {
        float t = 2f;
        while (t > 0f)
        {
            t -= Time.deltaTime;
            float a = curve.Evaluate(t);
            // Only alpha follows the curve. The colour stays black.
            img.color = new Color(0f, 0f, 0f, a);
            yield return 0; /// < vi endrer farge gjennom tid med Time.DeltaTime

        }
    }

    /// <summary>
    /// The curve is sampled from 0 up to 2. The scene loads only after the loop ends, so the screen
    /// is fully faded first.
    /// </summary>
    IEnumerator FadeOut(string scene)
    {

        float t = 0f;
        while (t < 2f)
        {
            t += Time.deltaTime;
            float a = curve.Evaluate(t);
            img.color = new Color(0f, 0f, 0f, a);
            yield return 0; /// < vi endrer farge gjennom tid med Time.DeltaTime

        }

        SceneManager.LoadScene(scene);


    }
}
