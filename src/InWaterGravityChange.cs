/*
 * Inside this water volume, world gravity is flipped to point upward and the Jump button pushes
 * PlayerOne down. Leaving the volume restores the normal downward gravity of 19.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class InWaterGravityChange : MonoBehaviour
{
    public Rigidbody playersRB;

    private Player myPlayer;

    

    private void Start()
    {
        myPlayer = FindObjectOfType<Player>();
    }

    private void OnTriggerStay(Collider other)
    {
        if(other.tag == "PlayerOne")
        {
            myPlayer.onGround = false;
            // Physics.gravity is global, so every rigidbody in the scene is affected while
            // PlayerOne is inside. LevelManager.RespawnPlayerOne also resets it to -19.
            Physics.gravity = new Vector3(0, 19f, 0);
            if (CrossPlatformInputManager.GetButton("Jump"))
            {
                playersRB.velocity = new Vector3(0f, -10f, 0f);
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if(other.tag == "PlayerOne")
        {
            Physics.gravity = new Vector3(0, -19, 0);
        }
       
    }
}
