/*
 * Plays squizSound on this object's AudioSource each time an object tagged wood enters the
 * trigger; the source is fetched in Start.
 */
using UnityEngine;

public class SquizingWoodSound : MonoBehaviour
{

    public AudioClip squizSound;

    AudioSource source;
    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent <AudioSource>();
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("wood"))
        {
            source.clip = squizSound;
            source.Play();
        }
    }
}
