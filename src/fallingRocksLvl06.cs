/*
 * The first time PlayerOne enters, plays the falling-rocks animation and sound; havePlay then
 * stops it from repeating.
 */
using UnityEngine;

public class fallingRocksLvl06 : MonoBehaviour
{
    public Animation fallingRocksAnim;
    public AudioClip fallingRocksSound;
    private bool havePlay;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "PlayerOne" && !havePlay)
        {
            fallingRocksAnim.Play("fallingRocksLVl06");
            AudioSource.PlayClipAtPoint(fallingRocksSound, transform.position, 1f);
            havePlay = true;
        }
    }
}
