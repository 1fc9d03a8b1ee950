/*
 * Plays the swoosh clip at this position when an object tagged swingingTrap passes through, and
 * logs both that and PlayerOne entries.
 */
using UnityEngine;

public class SwingingTrapTrigger : MonoBehaviour
{
    public AudioClip swooshSound;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == ("swingingTrap"))
        {
            AudioSource.PlayClipAtPoint(swooshSound, transform.position, 100f);
            Debug.Log("Swoosh");
        }

        if (other.tag == ("PlayerOne"))
        {
            Debug.Log("Player on has entered the trigger");
            
            
        }
    }
}
