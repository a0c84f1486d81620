/*
 * Every frame, writes the score saved under "ObstacleScore" into the death message text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowScore : MonoBehaviour
{
    public Text scoreText;

    void Start()
    {
        
    }

    void Update()
    {
        {
            scoreText.text = "You Died! \n Your Score Was: " + PlayerPrefs.GetString("ObstacleScore");
        }
    }
}
