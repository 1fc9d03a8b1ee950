/*
 * Pause menu: pausing shows the UI, sets Time.timeScale to 0 and pauses the music. Resume, Restart
 * and Exit set the scale back to 1, which matters because the time scale persists across scene
 * loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenuMine : MonoBehaviour
{

    public GameObject pauseUI;
    public string currentScene;

    public AudioSource backgroundMusic;

    public void GamePause()
    {
        pauseUI.gameObject.SetActive(true);
        Time.timeScale = 0;
        backgroundMusic.Pause();
    }

    public void Resume()
    {
        pauseUI.SetActive(false);
        Time.timeScale = 1;
        backgroundMusic.Play();
    }
    public void Restart()
    {
        SceneManager.LoadScene(currentScene);
        Time.timeScale = 1;
        backgroundMusic.Play();
    }
    
    public void Exit()
    {
        SceneManager.LoadScene("MainMenu");
        Time.timeScale = 1;
    }

    private void Update()
    {
        // Escape does the same as GamePause; pressing it again while paused does not resume.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            pauseUI.SetActive(true);
            Time.timeScale = 0;
            backgroundMusic.Pause();
        }
    }

}
