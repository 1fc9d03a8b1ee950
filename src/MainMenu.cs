/*
 * Drives the main menu. It locks level buttons the saved progress has not reached, animates the
 * menu on Play and loads each level by scene name. It also slides the level panel between two
 * pages.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public Animator animPanel;
    public Animator animPlayButton;
    public Animator animTitle;
    private bool hasSwapLeft;

    public Button[] levelButtons;

    private void Start()
    {
        // levelReached defaults to 1, so on first launch only the first button stays usable.
        int levelReached = PlayerPrefs.GetInt("levelReached", 1);

        for(int i = 0; i < levelButtons.Length; i++)
        {
            // Button index i is level i+1. For example, with levelReached 3, buttons 0–2 stay
            // active and buttons 3 onward are disabled.
            if (i + 1 > levelReached)
            { 
                levelButtons[i].interactable = false;
            }
        }
    }

    public void Play()
    {
        animPanel.SetTrigger("menuDropDownTrigger");
        animPlayButton.SetTrigger("playButtonTrigger");
        animTitle.SetTrigger("titleFadeOut");

    }

    public void Level01()
    {
        // Level one starts from the intro scene.
        SceneManager.LoadScene("IntroScene");

    }

    public void Level02()
    {
        SceneManager.LoadScene("Level02");

    }

    public void Level03()
    {
        SceneManager.LoadScene("Level03");
    }

    public void Level04()
    {
        SceneManager.LoadScene("Level04");
    }

    public void Level05()
    {
        SceneManager.LoadScene("Level05");
    }

    public void Level06()
    {
        SceneManager.LoadScene("Level06");
    }

    public void SwapLeft()
    {
        // hasSwapLeft tracks which page is shown, so each direction's trigger fires only when the
        // panel can move that way.
        if(!hasSwapLeft)
        {
            animPanel.SetTrigger("leftButtonPressed");
            hasSwapLeft = true;
        }
    }

    public void SwapRight()
    {
        if(hasSwapLeft)
        {
            animPanel.SetTrigger("rightButtonPressed");
            hasSwapLeft = false;
        }
    }
}
