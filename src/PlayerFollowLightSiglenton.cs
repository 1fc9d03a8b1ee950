/*
 * Awake stores this component in a static field so other scripts can reach the assigned player.
 */
using UnityEngine;

public class PlayerFollowLightSiglenton : MonoBehaviour
{
    public static PlayerFollowLightSiglenton instance;

    public GameObject player;

    void Awake()
    {
        instance = this;
    }
}
