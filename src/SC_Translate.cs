/*
 * Picks a random start orientation masked by rotation, then moves along axis at speed units per
 * second in local space.
 */
using UnityEngine;

public class SC_Translate : MonoBehaviour 
{
	public bool gravity;
	[Header("Config")]
	public float speed = 30;
	public Vector3 rotation = Vector3.forward;
	public Vector3 axis = Vector3.forward;
	private Vector3 direction;

    void Start () 
	{
		direction = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f));
		direction.Scale(rotation);
		transform.localEulerAngles = direction;
    }

    void Update () 
	{
		// Space.Self means the orientation picked in Start decides the world direction.
		transform.Translate(axis * speed * Time.deltaTime, Space.Self);
	}
}
