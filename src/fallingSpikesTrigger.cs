/*
 * Starts the falling-spikes trap with a camera shake and a sound when PlayerOne enters.
 * animIsPlaying blocks retriggering until DeadLine clears it on PlayerOne's death, which rearms
 * the trap.
 */
using UnityEngine;

public class fallingSpikesTrigger : MonoBehaviour
{
     public Animation cameraShakeAnim;
    public Animation fallingSpikesAnim;
    [HideInInspector]public bool animIsPlaying;
    public AudioClip fallingSpikesSound;

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "PlayerOne" && !animIsPlaying)
        {
            cameraShakeAnim.Play("cameraShakeLevel04Spikes");
            fallingSpikesAnim.Play("fallingSpikesAnim");
            // Volume 2 is twice the level the other scripts pass to PlayClipAtPoint.
            AudioSource.PlayClipAtPoint(fallingSpikesSound, transform.position, 2f);

            animIsPlaying = true;
        }
    }

}
