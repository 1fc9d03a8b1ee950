/*
 * Carries players on the platform by parenting them to it on entry and unparenting them on exit,
 * so they move with it.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour
{

    public GameObject player;
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "PlayerOne" || other.tag == "PlayerTwo")
        {
            other.transform.parent = this.gameObject.transform;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "PlayerOne" || other.tag == "PlayerTwo")
        {
            other.transform.parent = null;
        }
    }
}
