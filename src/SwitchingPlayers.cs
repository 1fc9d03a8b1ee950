/*
 * Switches control between two players, each with its own camera and AudioListener, so that only
 * one set of three objects is active at a time. Start turns on player one's set. Each SwitchPlayer
 * call turns on the set that nextPlayerToActivate names, turns off the other and flips the field.
 */
using UnityEngine;

public class SwitchingPlayers : MonoBehaviour
{
    public GameObject cam1;
    public GameObject player1;
    public GameObject cam2;
    public GameObject player2;
    public AudioListener audioListen1;
    public AudioListener audioListen2;

    /// <summary>
    /// Holds the player that the next switch turns on, not the one now active; starting at 2
    /// matches Start leaving player one active.
    /// </summary>
    int nextPlayerToActivate = 2;

    private void Start()
    {
        player1.gameObject.SetActive(true);

        audioListen1.gameObject.SetActive(true);

        cam1.gameObject.SetActive(true);

        player2.gameObject.SetActive(false);

        audioListen2.gameObject.SetActive(false);

        cam2.gameObject.SetActive(false);
    }
    public void SwitchPlayer()
    {
        // Only cases 1 and 2 exist, and each sets the field to the other value, so it stays at 1
        // or 2.
        switch (nextPlayerToActivate)
        {
            
            case 1:
                
                nextPlayerToActivate = 2;

                player1.gameObject.SetActive(true);

                // Turning one listener on and the other off leaves a single active AudioListener.
                audioListen1.gameObject.SetActive(true);

                cam1.gameObject.SetActive(true);

                player2.gameObject.SetActive(false);

                audioListen2.gameObject.SetActive(false);

                cam2.gameObject.SetActive(false);

                Debug.Log("Player One is active");

                break;

            case 2 :
                
                nextPlayerToActivate = 1;

                player2.gameObject.SetActive(true);

                audioListen2.gameObject.SetActive(true);

                cam2.gameObject.SetActive(true);

                player1.gameObject.SetActive(false);

                audioListen1.gameObject.SetActive(false);

                cam1.gameObject.SetActive(false);

                Debug.Log("Player Two is active");

                break;
        }




    }
}
