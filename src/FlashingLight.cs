/*
 * Toggles a Light on and off forever at random intervals, giving a flicker.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FlashingLight : MonoBehaviour
{
    public Light myLight;

    public float maxValue;
    public float minValue;

    // Start is called before the first frame update
    void Start()
    {
        // The inspector reference is replaced by the Light on this same object, so the script must
        // sit on the light it flickers.
        myLight = GetComponent<Light>();
        StartCoroutine("Flashing");
    }

    IEnumerator Flashing()
    {
        while(true)
        {
            yield return new WaitForSeconds(Random.Range(maxValue, minValue));
            // Each wait is drawn anew, so the on and off phases vary in length.
            myLight.enabled = !myLight.enabled;
            
        }
    }
}
