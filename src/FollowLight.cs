/*
 * Makes a NavMesh-driven light chase the player once the player comes within radius, and records
 * that it has started following.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public class FollowLight : MonoBehaviour
{
    Transform player;
    [HideInInspector]public NavMeshAgent agent;

    public float radius;

    public GameObject followingLight;
    
    public bool lightIsFollowing;
    private void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        player = PlayerFollowLightSiglenton.instance.player.transform;
    }

    private void Update()
    {
      
        // Only starting to follow depends on distance. lightIsFollowing is not cleared in this
        // class, and an earlier destination stays set while the player is out of range.
        float distance = Vector3.Distance(player.position, transform.position);
        if (distance <= radius)
        {
            agent.SetDestination(player.position);
            lightIsFollowing = true;
        }
    }

    /// <summary>
    /// Draws the follow radius in the Scene view while the object is selected, to help tune radius.
    /// </summary>
    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, radius);
    }

}
