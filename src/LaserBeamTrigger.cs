/*
 * Respawns whichever player touches the beam, using the LevelManager found at Start and the same
 * per-player routines as the kill line.
 */
using UnityEngine;

public class LaserBeamTrigger : MonoBehaviour
{
 

    private LevelManager lm;
    private void Start()
    {
        lm = FindObjectOfType<LevelManager>();
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "PlayerOne")
        {
            lm.RespawnPlayerOne();
        }
        if (other.tag == "PlayerTwo")
        {
            lm.RespawnPlayerTwo();
        }
    }

   

   
}
