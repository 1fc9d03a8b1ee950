/*
 * Kill zone: when a player enters it, asks the LevelManager found at Start to respawn that player
 * at their checkpoint.
 */
using UnityEngine;

public class DeadLine : MonoBehaviour
{
    private LevelManager lm;
    private fallingSpikesTrigger fallingSpikesTrig;
    private void Start()
    {
        lm = FindObjectOfType<LevelManager>();
        fallingSpikesTrig = FindObjectOfType<fallingSpikesTrigger>();
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "PlayerOne")
        {
            lm.RespawnPlayerOne();

            // If PlayerOne dies while the falling-spikes trap is running, its animation is halted
            // and its flag cleared, so fallingSpikesTrigger can fire again on the next pass.
            if (fallingSpikesTrig.animIsPlaying == true)
            {
                fallingSpikesTrig.fallingSpikesSound.UnloadAudioData();
                fallingSpikesTrig.fallingSpikesAnim.Stop();
                fallingSpikesTrig.animIsPlaying = false;
            }
        }

        if(other.tag == "PlayerTwo")
        {
            lm.RespawnPlayerTwo();
        }
        
    }
}
