/*
 * Sets the scene skybox to the material at the selected index of the Dropdown on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkyboxChanger : MonoBehaviour
{
	public Material[] Skyboxes;
	Dropdown _dropdown;

	public void Awake()
	{
		_dropdown = GetComponent<Dropdown>();
	}

	public void ChangeSkybox()
	{
		RenderSettings.skybox = Skyboxes[_dropdown.value];
	}
}
