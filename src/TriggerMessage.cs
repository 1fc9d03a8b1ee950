/*
 * Shows the text while PlayerOne stays inside. Any collider leaving hides it and sets
 * hasShowenMessage, so it never shows again.
 */
using UnityEngine;

public class TriggerMessage : MonoBehaviour
{
    public GameObject text;
    bool hasShowenMessage;

    private void OnTriggerStay(Collider other)
    {
        if (other.tag == ("PlayerOne") && !hasShowenMessage)
        {
            text.SetActive(true);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        text.SetActive(false);
        hasShowenMessage = true;
    }
}
