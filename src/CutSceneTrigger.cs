/*
 * Plays a one-time level cutscene when PlayerOne enters the trigger, then unlocks the character
 * swap UI. Start hides the switch button and makes the swap Button non-interactable, so swapping
 * is unavailable until the coroutine finishes. The coroutine steps through timed text lines, a
 * spoken clip and a camera animation that reveals a second character. It freezes Player.canMove
 * for the middle part and restores it when the swap button appears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CutSceneTrigger : MonoBehaviour
{
    
    public AudioClip isAny1ThereSound;

    public Animation cameraOneLevel03Anim;

    private bool animationHasPlayed;

   
    public GameObject playerToShow;
    public GameObject switchButton;
    public GameObject switchButtonText;


    public GameObject playerTwoIsAvailableText;
    public GameObject ohNoText;
    public GameObject isAny1ThereText;
    public GameObject plzHelpText;
    
 

    
    public Button swapButton;

    private void Start()
    {
        switchButton.gameObject.SetActive(false);
        swapButton.interactable = false;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "PlayerOne" && !animationHasPlayed)
        {
            StartCoroutine("CameraAnimSwapButtonActive");
            animationHasPlayed = true;
        }
    }


    /// <summary>
    /// Timeline in seconds: oh-no text 0–2, sound at 3, control frozen and question text 4–6,
    /// camera animation starts at 6, availability text 9–12, help text 13–15, swap enabled and
    /// control restored at 17, hint text hidden at 20.
    /// </summary>
    public IEnumerator CameraAnimSwapButtonActive()
    {
        // Player is looked up once when the coroutine starts, and the same instance is re-enabled
        // at the end.
        Player playerMoveSc = FindObjectOfType<Player>();

        ohNoText.gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        ohNoText.gameObject.SetActive(false);
        yield return new WaitForSeconds(1f);
        
        AudioSource.PlayClipAtPoint(isAny1ThereSound, transform.position, 1f);
        yield return new WaitForSeconds(1f);
        playerMoveSc.canMove = false;
        isAny1ThereText.gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        isAny1ThereText.gameObject.SetActive(false);
        playerToShow.gameObject.SetActive(true);
        cameraOneLevel03Anim.Play("CameraOneLevel3CutSceneAnim");
        yield return new WaitForSeconds(3f);
        playerTwoIsAvailableText.gameObject.SetActive(true);
        yield return new WaitForSeconds(3f);
        playerTwoIsAvailableText.gameObject.SetActive(false);
        yield return new WaitForSeconds(1f);
        plzHelpText.gameObject.SetActive(true);
        
        yield return new WaitForSeconds(2f);
        plzHelpText.gameObject.SetActive(false);
        
        yield return new WaitForSeconds(2f);
        switchButton.gameObject.SetActive(true);
        swapButton.interactable = true;
        switchButtonText.gameObject.SetActive(true);
        playerToShow.gameObject.SetActive(false);
        playerMoveSc.canMove = true;
        yield return new WaitForSeconds(3f);
        switchButtonText.gameObject.SetActive(false);
        
    }

}
