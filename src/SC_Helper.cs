/*
 * Static lookups by tag. One walks up through a GameObject's ancestors, the other checks its
 * direct children; each returns null when nothing matches.
 */
using UnityEngine;

public class SC_Helper : MonoBehaviour 
{
	public static GameObject FindParentWithTag(GameObject childObject, string tag)
	{
		Transform t = childObject.transform;
		// Starts at the immediate parent and climbs to the root; the object itself is never
		// tested.
		while (t.parent != null) 
		{
			if(t.parent.tag == tag)
				return t.parent.gameObject;
			t = t.parent.transform;
		}
		return null;
	}
		
	public static GameObject FindChildWithTag(GameObject currentObject, string tag)
	{
		foreach(Transform child in currentObject.transform)
		{
			// Looks at direct children only.
			if(child.tag == tag)
			{
				return child.gameObject;
			}
		}
		return null;
	}
}
