/*
 * Displays the stored obstacle speed in a text label whenever the scene at build index 2 finishes
 * loading.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeCurrentSpeed : MonoBehaviour
{
    public Text placeHolder;

    private void OnLevelWasLoaded(int level)
    {
        {
            if (level == 2)
            {
                placeHolder.text = PlayerPrefs.GetInt("obstacleSpeed").ToString();
            }
        }
    }
}
