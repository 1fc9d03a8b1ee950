/*
 * On PlayerOne's first entry, plays the trap sound and the SphereTRap animation. The public flag
 * then blocks repeats until something resets it.
 */
using UnityEngine;

public class SphereTrapTrigger : MonoBehaviour
{

    public Animation sphereTrapAnim;
    public AudioClip sphereTrapSound;
    [HideInInspector]
    public bool hasDropTheSphereLevel02;

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == ("PlayerOne") && !hasDropTheSphereLevel02)
        {
            AudioSource.PlayClipAtPoint(sphereTrapSound,transform.position, 1f);
            sphereTrapAnim.Play("SphereTRap");
            hasDropTheSphereLevel02 = true;
        }
    }
}
