/*
 * Ends the level when either player reaches it: loads the next scene and raises the saved
 * levelReached progress.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelEndTrigger : MonoBehaviour
{
    public string sceneToLoad;
    public int levelToUnlock;

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "PlayerOne" || other.tag == "PlayerTwo")
        {
            SceneManager.LoadScene(sceneToLoad);

            // Progress only ever rises, so replaying an earlier level keeps a higher saved value.
            // GetInt returns 0 when nothing is saved yet.
            if (PlayerPrefs.GetInt("levelReached") < levelToUnlock)
            {
                PlayerPrefs.SetInt("levelReached", levelToUnlock);
            }
        }
    }
}
