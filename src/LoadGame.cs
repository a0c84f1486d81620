/*
 * Each public method either loads one scene by its name, replacing the current scene, or quits the
 * application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadGame : MonoBehaviour
{
    public void LoadStartMenu()
    {
        {
            SceneManager.LoadScene("StartGame");
        }
    }

    public void LoadMainGame()
    {
        {
            SceneManager.LoadScene("MainGame");
        }
    }

    public void LoadEndGame()
    {
        {
            SceneManager.LoadScene("EndGame");
        }
    }

    public void LoadHowToPlay()
    {
        {
            SceneManager.LoadScene("HowToPlay");
        }
    }

    public void LoadSettings()
    {
        {
            SceneManager.LoadScene("Settings");
        }
    }

    public void QuitGame()
    {         
        {
            // Application.Quit has no effect inside the Unity editor or in a WebGL build.
            Application.Quit();
        }
    }
}
