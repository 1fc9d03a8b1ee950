/*
 * Plays the friction sound while either player stays in the trigger and stops it when a player
 * leaves.
 */
using UnityEngine;

public class PushingCreate : MonoBehaviour
{
    /// <summary>
    /// OnTriggerStay fires every physics step, so this flag keeps the sound from restarting each
    /// step; exit resets it.
    /// </summary>
    private bool havePlay;
    public AudioSource BoxFrictionSound;
    void OnTriggerStay(Collider other)
    {
        if(other.tag == ("PlayerOne") && !havePlay || other.tag == ("PlayerTwo") && !havePlay)
        {
            BoxFrictionSound.Play();
            havePlay = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == ("PlayerOne") || other.tag == ("PlayerTwo"))
        {
            BoxFrictionSound.Stop();

            havePlay = false;
        }
    }
}
