/*
 * Rotates by speed degrees each physics step, so the rate depends on the fixed timestep.
 */
using UnityEngine;

public class SC_Rotation : MonoBehaviour 
{
	public Vector3 speed = Vector3.up;
	public bool isRotating = true;
	
	void FixedUpdate () 
	{
		if (isRotating)
		{
			transform.Rotate(speed);
		}
		else
		{
			transform.Rotate(Vector3.zero);
		}
	}
}
