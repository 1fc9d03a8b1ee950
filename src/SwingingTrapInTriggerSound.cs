/*
 * Plays the swoosh AudioSource each time PlayerOne enters the trigger.
 */
using UnityEngine;

public class SwingingTrapInTriggerSound : MonoBehaviour
{
    public AudioSource swoosh;
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == ("PlayerOne"))
        {
            swoosh.Play();
        }
    }
}
