/*
 * While PlayerOne touches the platform, the assigned player becomes its child and follows its
 * motion; exit unparents it.
 */
using UnityEngine;

public class TilitingPlatform : MonoBehaviour
{
    public GameObject player;

    void OnCollisionEnter(Collision col)
     {
        if (col.gameObject.CompareTag("PlayerOne"))
        {
            player.transform.parent = transform;
        }
    }

    private void OnCollisionExit(Collision col)
    {
        if (col.gameObject.CompareTag("PlayerOne"))
        {
            player.transform.parent = null;
        }
    }
}
