/*
 * Hides the swap button when PlayerOne enters the trigger; nothing here shows it again.
 */
using UnityEngine;

public class SwapButtonDisableTrigger : MonoBehaviour
{
    public GameObject swapButton;


    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == ("PlayerOne"))
        {
            swapButton.gameObject.SetActive(false);
        }

    }
}
