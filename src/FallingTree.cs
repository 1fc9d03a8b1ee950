/*
 * Knocks a tree down the first time PlayerOne enters the trigger: fires the treeFall Animator
 * trigger, plays a sound and starts a dust ParticleSystem.
 */
using UnityEngine;

public class FallingTree : MonoBehaviour
{
    public Animator treeAnim;
    public AudioClip fallingTreeSound;
    private bool fallingTreeSoundHasPlayed;
    private bool fallingTreeDustPlayed;

    public Transform fallingTreeDust;
    private bool havePlay;
    

    private void Start()
    {
        fallingTreeDust.GetComponent<ParticleSystem>();
    }

    private void OnTriggerEnter(Collider other)
    {
        // Both flags are set together, so either one alone blocks a second fall. The
        // ParticleSystem must sit on the fallingTreeDust object itself.
        if(other.tag == "PlayerOne" && !fallingTreeSoundHasPlayed && !fallingTreeDustPlayed)
        {
            treeAnim.SetTrigger("treeFall");
            AudioSource.PlayClipAtPoint(fallingTreeSound, transform.position, 1f);
            fallingTreeDust.GetComponent<ParticleSystem>().Play();
            fallingTreeSoundHasPlayed = true;
            fallingTreeDustPlayed = true;
        }
    }
}
