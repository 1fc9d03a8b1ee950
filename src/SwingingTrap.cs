/*
 * When either player enters, plays the death fade and asks LevelManager to respawn that player.
 * The manager is found once in Start, so one must already be in the scene.
 */
using UnityEngine;

public class SwingingTrap : MonoBehaviour
{
    LevelManager lm;
    public Animation fadeInAndOutWhenDieAnim;
 

    // Start is called before the first frame update
    void Start()
    {
     lm = GameObject.FindObjectOfType<LevelManager>();   
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == ("PlayerOne"))
        {
            fadeInAndOutWhenDieAnim.Play("FadeInAndOutWhenDie");

            lm.RespawnPlayerOne();
        }
        if (other.tag == ("PlayerTwo"))
        {
            fadeInAndOutWhenDieAnim.Play("FadeInAndOutWhenDie");


            lm.RespawnPlayerTwo();
        }

    }

}
