/*
 * Saves the typed obstacle speed to PlayerPrefs, shows the stored value in a placeholder label and
 * clears the input field.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetObstacleSpeed : MonoBehaviour
{
    public Text speed;
    public Text placeHolderText;
    public InputField input;
    int convertedInt;

    public void SaveObstacleSpeed()
    {
        {
            // If the text does not parse, the last parsed value is saved instead, or 0 if none has
            // parsed yet.
            if (int.TryParse(speed.text, out int value))
            {
                convertedInt = value;
            }                       

            PlayerPrefs.SetInt("obstacleSpeed", convertedInt);                          
            placeHolderText.text = PlayerPrefs.GetInt("obstacleSpeed").ToString();
            input.text = "";
        }
    }
}
