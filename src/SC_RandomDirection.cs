/*
 * Start gives a random orientation, with each axis's angle masked by rotation.
 */
using UnityEngine;

public class SC_RandomDirection : MonoBehaviour 
{
	public Vector3 rotation = Vector3.forward;

	private Vector3 direction;
	// Use this for initialization
	void Start () 
	{
		direction = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f));
		// Scale multiplies each component, so with the default forward only z keeps its angle:
		// (120, 45, 300) becomes (0, 0, 300).
		direction.Scale(rotation);
		transform.localEulerAngles = direction;
    }
}
