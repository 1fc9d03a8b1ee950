/*
 * On each left click, casts a ray from the main camera through the mouse position against the
 * Ground-tagged collider alone. A hit is passed to callbackReceiver by the configured method name.
 */
using UnityEngine;

public class SC_OnClickGround : MonoBehaviour 
{
	[Header("Prefabs")]
	public GameObject callbackReceiver;

	[Header("Config")]
	public string callbackName;

	MeshCollider groundCollider;

    // Use this for initialization
	void Awake()
	{
		// Looked up once in Awake, so a Ground object created later is not seen.
		groundCollider = GameObject.FindWithTag("Ground").GetComponent<MeshCollider>();
	}

    // Update is called once per frame
    void Update () 
	{
		// Left mouse button
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit = new RaycastHit();

			// Only the ground collider is tested, so other objects in the way do not block the
			// hit; 9999 is the ray's maximum length.
			if (groundCollider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 9999))
			{
				SendMessage(hit);
			}
		}
	}

	void SendMessage(RaycastHit target)
	{
		callbackReceiver.SendMessage(callbackName, target);
	}
}
