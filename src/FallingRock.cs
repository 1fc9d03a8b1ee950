/*
 * Spawns copies of a rock prefab here in a loop. Each copy is destroyed after destroyTime seconds,
 * and the next one spawns after a random delay drawn from minValue and maxValue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FallingRock : MonoBehaviour
{
    public GameObject fallingRock;
    public float destroyTime = 1f;

    private bool havePlayed;

    public float maxValue;
    public float minValue;

    // Update is called once per frame
    void Update()
    {
        // Update starts a new cycle only after the previous coroutine has cleared havePlayed, so
        // at most one spawn coroutine runs at a time.
        if (!havePlayed)
        {
            StartCoroutine("RockSpawn");
            havePlayed = true;
        }
    }
    IEnumerator RockSpawn()
    {
            GameObject fallRoc = Instantiate(fallingRock, transform.position, transform.rotation);
            Destroy(fallRoc, destroyTime);
            yield return new WaitForSeconds(Random.Range(minValue, maxValue));
            havePlayed = false;

    }
}
