/*
 * Destroys this object on its first collision with an object tagged ground.
 */
using UnityEngine;

public class TNTboxDestroy : MonoBehaviour
{
    void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.CompareTag("ground"))
        {
            Destroy(this.gameObject);
        }
    }
}
