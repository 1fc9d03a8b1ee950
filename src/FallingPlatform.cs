/*
 * Each time PlayerOne collides with this platform, plays a sound and the named animation; there is
 * no one-time guard.
 */
using UnityEngine;

public class FallingPlatform : MonoBehaviour
{
    public AudioClip fallingPlatformSound;
    public Animation fallingPlat;
    public string animationToPlay;
    private void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.CompareTag("PlayerOne"))
        {
            AudioSource.PlayClipAtPoint(fallingPlatformSound, transform.position, 1f);
            fallingPlat.Play(animationToPlay);
        }
    }
}
