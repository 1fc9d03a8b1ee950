/*
 * One-time panel: when PlayerOne first enters, slides the panel, plays its sound and starts the
 * rotating platform's cycle animation; havePlay prevents a repeat.
 */
using UnityEngine;

public class panelForRotatingPlatform : MonoBehaviour
{
    public Animation rotatingPlatformAnim;
    public Animation panelAnim;
    public AudioClip panelSound;
    private bool havePlay;
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "PlayerOne" && !havePlay)
        {
            panelAnim.Play("doorPanelAnimLeftToRight");
            AudioSource.PlayClipAtPoint(panelSound, transform.position, 1f);
            rotatingPlatformAnim.Play("rotatingCycle_1");
            havePlay = true;
        }
    }
}
