/*
 * Attached to a box: when the box touches an object tagged ground, it is destroyed and a fresh box
 * prefab is created at the spawn point.
 */
using UnityEngine;

public class deadLineForBoxRespawnLevel05 : MonoBehaviour
{
    public GameObject boxPrefab;
    public GameObject boxSpawnPoint;
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "ground")
        {
            Destroy(gameObject);
            Instantiate(boxPrefab, boxSpawnPoint.transform.position, Quaternion.identity);
        }
    }

}
