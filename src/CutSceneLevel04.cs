/*
 * Runs a one-time timed cutscene when an object tagged PlayerOne enters this trigger. Two text
 * lines flash while the normal camera stays in use. Player control is then frozen and the view
 * switches to an animated cutscene camera that shows another character. Two more text lines play,
 * then the camera and control are restored and the switch button appears. The trigger only starts
 * the coroutine, which owns the whole sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CutSceneLevel04 : MonoBehaviour
{
    public GameObject mainCameraOne;
    public GameObject cutSceneCamera;
    public GameObject switchButton;
    public GameObject playerToShow;


    private bool havePlayed;

    public GameObject iSeeLight;
    public GameObject noooo;
    public GameObject whoIsThere;
    public GameObject iWillHelp;

    public Animation CutSceneCameraAnim;

    private void OnTriggerEnter(Collider other)
    {
        // havePlayed is set right after the coroutine starts, so later entries by PlayerOne in the
        // same scene never restart the sequence.
        if(other.tag == "PlayerOne" && !havePlayed)
        {
            StartCoroutine("PlayTheScene");
            havePlayed = true;
        }
    }
    IEnumerator PlayTheScene()
    {
        Player playerMoveSc = FindObjectOfType<Player>();

        
        iSeeLight.gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        iSeeLight.gameObject.SetActive(false);
        yield return new WaitForSeconds(5f);
        noooo.gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        noooo.gameObject.SetActive(false);
        yield return new WaitForSeconds(2f);
        // Movement is frozen only from this point, so the player can still walk during the first
        // two text lines (2 + 5 + 2 + 2 = 11 seconds).
        playerMoveSc.canMove = false;
        mainCameraOne.gameObject.SetActive(false);
        cutSceneCamera.gameObject.SetActive(true);
        playerToShow.gameObject.SetActive(true);
        CutSceneCameraAnim.Play("cameraCutSceneLevel04");
        yield return new WaitForSeconds(1f);
        whoIsThere.gameObject.SetActive(true);
        yield return new WaitForSeconds(3f);
        whoIsThere.gameObject.SetActive(false);
        yield return new WaitForSeconds(1f);
        iWillHelp.gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        iWillHelp.gameObject.SetActive(false);
        // The cutscene camera is turned off before the main camera comes back, which leaves one of
        // the two active.
        cutSceneCamera.gameObject.SetActive(false);
        mainCameraOne.gameObject.SetActive(true);
        playerMoveSc.canMove = true;
        playerToShow.gameObject.SetActive(false);
        switchButton.gameObject.SetActive(true);
    }
}
