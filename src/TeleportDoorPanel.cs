/*
 * The first time PlayerTwo hits the panel, turns on the gate effect, plays both sounds, recolors
 * the panel and hides the collider object. It also switches to the cutscene camera for two
 * seconds. havePlay makes this happen only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TeleportDoorPanel : MonoBehaviour
{
    public AudioClip gateActiveSound;
    public GameObject effect;
    public AudioClip panelTouchSound;
    public GameObject collider;
    public GameObject mainCamTwo;
    public GameObject cutSceneCam;
    private bool havePlay;

    public Color gateActiveColor;
    public Renderer myRend;



    private void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.CompareTag("PlayerTwo") && !havePlay)
        {
            effect.gameObject.SetActive(true);
            AudioSource.PlayClipAtPoint(panelTouchSound, transform.position, 1f);
            AudioSource.PlayClipAtPoint(gateActiveSound, transform.position, 1f);
            // Reading material gives this renderer its own material instance, so only this panel
            // changes color.
            myRend.material.color = gateActiveColor;
            collider.gameObject.SetActive(false);
            // Started by name string, so renaming cutSceneCamera breaks this call with no compile
            // error.
            StartCoroutine("cutSceneCamera");

            havePlay = true;
        }
    }

    IEnumerator cutSceneCamera()
    {
        cutSceneCam.gameObject.SetActive(true);

        mainCamTwo.gameObject.SetActive(false);

        // After two seconds the cutscene camera turns off and mainCamTwo comes back on.
        yield return new WaitForSeconds(2f);

        cutSceneCam.gameObject.SetActive(false);
        mainCamTwo.gameObject.SetActive(true);
    }
}
