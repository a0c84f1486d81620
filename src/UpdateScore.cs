/*
 * Adds one point for each collider entering this trigger, shows the count and saves it as a string
 * under "ObstacleScore", which is reset to "0" at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateScore : MonoBehaviour
{
    public Text score;
    int currentScore;

    void Start()
    {
        {
            PlayerPrefs.SetString("ObstacleScore", "0");
        }
    }


    void OnTriggerEnter2D(Collider2D other)
    {
        {
            currentScore = currentScore + 1;
            score.text = currentScore.ToString();
            PlayerPrefs.SetString("ObstacleScore", score.text);
        }
    }
}
