/*
 * Every frame starts a new TurningRoutine. Each routine rotates about y at once, waits, makes a
 * zero rotation, waits, then rotates again, so many routines run at the same time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RotatingPlatform : MonoBehaviour
{
    public float turnSpeed = 10f;

    void Update()
    {
        StartCoroutine("TurningRoutine");
    }

    IEnumerator TurningRoutine()
    {
        transform.Rotate(0, turnSpeed * Time.deltaTime, 0);
        yield return new WaitForSeconds(2f);
        transform.Rotate(0, 0, 0);
        yield return new WaitForSeconds(2f);
        // Runs four seconds after the routine starts and uses that frame's deltaTime.
        transform.Rotate(0, turnSpeed * Time.deltaTime, 0);
    }
}
