/*
 * Once FireProjectile sets isMoving, moves along its own forward axis at moveSpeed units per
 * second.
 */
using UnityEngine;

public class SC_Projectile : MonoBehaviour 
{
	[Header("Config")]
	public bool isMoving;
	[HideInInspector]
	public Transform target;
	public float moveSpeed = 5;

    // Update is called once per frame
    void Update () 
	{
		if(isMoving)
		{
			transform.position += transform.forward * moveSpeed * Time.deltaTime;
    	}	
    }

	public void FireProjectile(Transform target)
	{
		// Update does not read target; direction comes from the current rotation.
		this.target = target;
		isMoving = true;
	}
}
