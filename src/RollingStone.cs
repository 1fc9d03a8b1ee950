/*
 * Each time PlayerOne enters the trigger, a new stone spawns at spawnPoint and is destroyed after
 * destroyTime seconds, 25 by default.
 */
using UnityEngine;

public class RollingStone : MonoBehaviour
{
    public Transform spawnPoint;
    public GameObject stone;
    public float destroyTime = 25f;



    private void OnTriggerEnter(Collider col)
    {
        if(col.tag == ("PlayerOne"))

        {
            GameObject stoneSpawn = Instantiate(stone, spawnPoint.transform.position, spawnPoint.transform.rotation);
            Destroy(stoneSpawn, destroyTime);
        }
    }
}
