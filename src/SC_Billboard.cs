using UnityEngine;

public class SC_Billboard : MonoBehaviour 
{
	Transform myTransform;
	Transform target;

    // Use this for initialization
	void Awake () 
	{
		myTransform = transform;
		// Camera.main is read once here. A later camera switch is not followed.
		target = Camera.main.transform;
    }

    // Update is called once per frame
    void LateUpdate () 
	{
		myTransform.LookAt(target);
	}
}
