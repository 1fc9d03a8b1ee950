/*
 * Repeatedly spawns a laser effect prefab at this transform. Each instance lives
 * laserEffectDestroyTime seconds, and the next one spawns waitForSecsBeforeBeam seconds after the
 * last.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Laser : MonoBehaviour
{
    public GameObject LaserEffect;

    private bool havePlayed;

    public float laserEffectDestroyTime;
    public float waitForSecsBeforeBeam;

   
    void Update()
    {
        // havePlayed blocks a new spawn until the running coroutine finishes its wait, so beams
        // come one per cycle.
        if (!havePlayed)
        {
            StartCoroutine("LaserSpawn");
            havePlayed = true;
        }
    }

    IEnumerator LaserSpawn()
    {
        GameObject laserEff = Instantiate(LaserEffect, transform.position, transform.rotation);
        Destroy(laserEff, laserEffectDestroyTime);
        yield return new WaitForSeconds(waitForSecsBeforeBeam);  
        havePlayed = false;
         
    }
}
