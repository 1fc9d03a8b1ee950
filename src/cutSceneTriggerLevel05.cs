/*
 * Runs a one-time cutscene when PlayerOne enters the trigger. It freezes Player movement and swaps
 * to the cutscene camera and its AudioListener. It plays the camera, character and platform
 * animations together and shows a hint text. It then restores the main camera, listener and
 * control and reveals the swap button. The swap Button is disabled at the trigger and re-enabled
 * at the end, so characters cannot be switched mid-scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class cutSceneTriggerLevel05 : MonoBehaviour
{

    public Animation playersAnim;
    public Animation platformAnim;
    public Animation cutSceneCamAnim;
    
    public AudioListener audio1;
    public AudioListener audio2;
    
    public GameObject cam1;
    public GameObject sutSceneCam;
    public GameObject switchButton;
    public GameObject playerToShow;
    public GameObject useThisText;
    
    public Button swapButton;
    private bool havePlay;

   
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "PlayerOne" && !havePlay)
        {
            StartCoroutine("cutSceneTrigger");
            havePlay = true;
            swapButton.interactable = false;
        }
    }
     
    IEnumerator cutSceneTrigger()
    {
        Player playerMoveSc = FindObjectOfType<Player>();

        playerMoveSc.canMove = false;
        // The listeners are toggled through their GameObjects in pairs, so only one of the two is
        // active at a time.
        audio1.gameObject.SetActive(false);
        audio2.gameObject.SetActive(true);
        sutSceneCam.gameObject.SetActive(true);
        cam1.gameObject.SetActive(false);
        cutSceneCamAnim.Play("cutSceneCAmeraLevle05");
        playerToShow.gameObject.SetActive(true);
        playersAnim.Play("PlayerTwoLevel05");
        platformAnim.Play("PushingPlayformLevel05");
        // The hint appears at 2 seconds and everything is restored at 7.5 seconds.
        yield return new WaitForSeconds(2f);
        useThisText.gameObject.SetActive(true);
        yield return new WaitForSeconds(5.5f);
        useThisText.gameObject.SetActive(false);
        playerToShow.gameObject.SetActive(false);
        cam1.gameObject.SetActive(true);
        sutSceneCam.gameObject.SetActive(false);
        playerMoveSc.canMove = true;
        audio1.gameObject.SetActive(true);
        audio2.gameObject.SetActive(false);
        switchButton.gameObject.SetActive(true);
        swapButton.interactable = true;
    }
}
