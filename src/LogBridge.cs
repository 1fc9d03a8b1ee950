/*
 * Each time PlayerTwo enters the trigger, fires the fall trigger on the tree Animator.
 */
using UnityEngine;

public class LogBridge : MonoBehaviour
{
    public Animator treeFallsSomeMore;
    private bool hasBeenPlayed;

   

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "PlayerTwo")
        {
            treeFallsSomeMore.SetTrigger("fall");

            if(!hasBeenPlayed)
            {
                hasBeenPlayed = true;
            }
        }
    }
}
