/*
 * One-time switch for PlayerOne. Entering starts five rotating platform animations, activates the
 * source object, slides the panel and plays its sound.
 */
using UnityEngine;

public class doorPanelLvl06 : MonoBehaviour
{
    public Animation panelAnim;
    private bool havePlay;
    public AudioClip doorPanelSound;

    public GameObject source;

    public Animation rotatingPlatOne;
    public Animation rotatingPlatTwo;
    public Animation rotatingPlatTree;
    public Animation rotatingPlatFour;
    public Animation rotatingPlatFive;
    

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "PlayerOne" && !havePlay)
        {

            // Platforms one, three and five use one clip and two and four use the other, so
            // neighbouring platforms run different clips.
            rotatingPlatOne.Play("RotatingPlatformAnim_1");
            rotatingPlatTwo.Play("rotatingPlatformAnim_2");
            rotatingPlatTree.Play("RotatingPlatformAnim_1");
            rotatingPlatFour.Play("rotatingPlatformAnim_2");
            rotatingPlatFive.Play("RotatingPlatformAnim_1");
            source.gameObject.SetActive(true);
            panelAnim.Play("doorPanelAnimLeftToRight");
            AudioSource.PlayClipAtPoint(doorPanelSound, transform.position, 1f);
            havePlay = true;
        }
    }

   
}
