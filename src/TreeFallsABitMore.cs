/*
 * Each time either player enters, sets the animator's fall trigger; the sound plays only on the
 * first entry, tracked by hasBeenPlayed.
 */
using UnityEngine;

public class TreeFallsABitMore : MonoBehaviour
{
    public Animator treeFallsSomeMore;
    public AudioClip fallSomeMoreTreeSound;
    bool hasBeenPlayed;

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == ("PlayerOne") || other.tag == ("PlayerTwo"))
        {
            treeFallsSomeMore.SetTrigger("fall");

            if (!hasBeenPlayed)
            {
                AudioSource.PlayClipAtPoint(fallSomeMoreTreeSound, transform.position, 1f);
                hasBeenPlayed = true;
            }
           
        }
    }
}
