/*
 * Central respawn service used by the kill zones. It hides a player, waits 0.8 seconds, moves them
 * to their current checkpoint object and shows them again, with a fade animation playing
 * meanwhile. Checkpoints are plain GameObject references, so changing them moves the respawn
 * point. For PlayerOne it also resets global gravity, returns the following light once that light
 * has started following, and clears the sphere trap flag. Start must run before any respawn,
 * because it looks up the FollowLight and SphereTrapTrigger instances.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public GameObject curCheckpointPlayersOne;
    public GameObject curCheckpointPlayersTwo;

    public Rigidbody playersOneRB;
    public GameObject PlayerOne;
    public Rigidbody playersTwoRB;
    public GameObject PlayerTwo;


    public GameObject followingLight;
    public Rigidbody followingLightRB;
    private FollowLight followLight;

    public Animation fadeInAndOutWhenDieAnim;

    private SphereTrapTrigger sphereTrap;

    private void Start()
    {
        followLight = FindObjectOfType<FollowLight>();
        sphereTrap = FindObjectOfType<SphereTrapTrigger>();
    }

    public void RespawnPlayerOne()
    {
        StartCoroutine("RespawnCoroutinePlayerOne");
        fadeInAndOutWhenDieAnim.Play("FadeInAndOutWhenDie");
        // Restores normal downward gravity, which the water volume inverts while PlayerOne is
        // inside it.
        Physics.gravity = new Vector3(0, -19, 0);

        if (followLight.lightIsFollowing)
        {
            StartCoroutine("RespawnCoroutineFollowingLight");
            
        }
    }
    public void RespawnPlayerTwo()
    {
        StartCoroutine("RespawnCoroutinePlayerTwo");
        fadeInAndOutWhenDieAnim.Play("FadeInAndOutWhenDie");
    }


    public IEnumerator RespawnCoroutinePlayerOne()
    {
        // The player is deactivated and made kinematic first, so physics cannot move it during the
        // wait. The position is set before re-enabling, so it reappears at the checkpoint.
        PlayerOne.SetActive(false);
        playersOneRB.isKinematic = true;
       yield return new WaitForSeconds(0.8f);

        PlayerOne.transform.position = curCheckpointPlayersOne.transform.position;
        playersOneRB.isKinematic = false;
        PlayerOne.SetActive(true);
        // Detaching undoes any parenting by a moving platform, so the respawned player no longer
        // rides it.
        PlayerOne.transform.parent = null;
        
        if(sphereTrap.hasDropTheSphereLevel02 == true)
        {
            sphereTrap.hasDropTheSphereLevel02 = false;
        }
      
    }

    public IEnumerator RespawnCoroutinePlayerTwo()
    {
        PlayerTwo.SetActive(false);
        playersTwoRB.isKinematic = true;
        yield return new WaitForSeconds(0.8f);
        
        PlayerTwo.transform.position = curCheckpointPlayersTwo.transform.position;
        playersTwoRB.isKinematic = false;
        PlayerTwo.SetActive(true);
        PlayerTwo.transform.parent = null;
        
    }

    /// <summary>
    /// Runs the same hide, move and show cycle for the light, placing it at PlayerOne's checkpoint
    /// because it follows that player.
    /// </summary>
    public IEnumerator RespawnCoroutineFollowingLight()
    {
        followingLight.SetActive(false);
        followingLightRB.isKinematic = true;
        yield return new WaitForSeconds(0.8f);
        followingLight.transform.position = curCheckpointPlayersOne.transform.position;
        followingLight.SetActive(true);
        followingLightRB.isKinematic = false;
    }
}
