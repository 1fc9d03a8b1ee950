/*
 * When PlayerOne enters, plays the fade animation and teleport sound, then moves myPlayer to
 * destination.
 */
using UnityEngine;

public class Teleportation : MonoBehaviour
{
    public GameObject myPlayer;
    public Transform destination;
    public AudioClip teleportSound;
    public float chooseDestinationOnX;
    public Animation fadeInAndOutWhenDieAnim;



    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == ("PlayerOne"))
        {
            fadeInAndOutWhenDieAnim.Play("fadeBlackFast");

            AudioSource.PlayClipAtPoint(teleportSound, transform.position, 1f);

            // Moves the assigned myPlayer, which may differ from the collider that entered.
            myPlayer.transform.position = destination.transform.position;
        }

    }
}
