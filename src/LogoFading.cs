/*
 * Waits waitForSecs whole seconds after Start, then loads the scene named in fadeToScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LogoFading : MonoBehaviour
{
    public int waitForSecs;
    public string fadeToScene;

    private void Start()
    {
        StartCoroutine("Wait");
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(waitForSecs);
        SceneManager.LoadScene(fadeToScene);
    }
}
