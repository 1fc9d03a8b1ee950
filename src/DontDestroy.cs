/*
 * Keeps one music object alive across scene loads, for a limited time only.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DontDestroy : MonoBehaviour
{   

    private void Awake()
    {
        GameObject[] objs = GameObject.FindGameObjectsWithTag("music");
        // If another object tagged music already exists, this copy removes itself so the tune does
        // not play twice.
        if (objs.Length > 1)
            Destroy(this.gameObject);
        DontDestroyOnLoad(gameObject);
    }
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("Destroy");
    }
    IEnumerator Destroy()
    {
        // The kept object removes itself 27 seconds after its Start, even if scenes have changed
        // in between.
        yield return new WaitForSeconds(27f);
        Destroy(gameObject);
    }
}
