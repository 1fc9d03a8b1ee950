/*
 * When PlayerOne first collides with this panel, it opens the door through its Animator, plays two
 * sounds and recolours the panel. It also cuts to a second camera for two seconds before returning
 * to the main one. havePlay limits the whole reaction to once per scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoorPanel : MonoBehaviour
{
    public AudioClip doorOpenSound;
    public GameObject door;
    public Animator doorAnim;
    public GameObject cutSceneCam;
    public GameObject mainCam;
    public AudioClip panelTouchSound;
    private bool havePlay;

    public Color doorOpenColor;
    public Renderer myRend;

    private void OnCollisionEnter(Collision col)
    {

        if(col.gameObject.CompareTag("PlayerOne") && !havePlay)
        {
            doorAnim.SetTrigger("doorTrigger");
            AudioSource.PlayClipAtPoint(doorOpenSound, transform.position, 1f);
            AudioSource.PlayClipAtPoint(panelTouchSound, transform.position, 1f);
            // Setting material.color on a Renderer changes that renderer's own material instance,
            // so other objects sharing the material keep their colour.
            myRend.material.color = doorOpenColor;
            StartCoroutine("cutSceneCamera");
            havePlay = true;
        }
      
    }
    IEnumerator cutSceneCamera()
    {
        cutSceneCam.gameObject.SetActive(true);
        mainCam.gameObject.SetActive(false);
        yield return new WaitForSeconds(2f);
        cutSceneCam.gameObject.SetActive(false);
        mainCam.gameObject.SetActive(true);
    }
}
