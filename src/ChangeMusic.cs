/*
 * Keeps a toggle and the stored music setting in step: the toggle is set from the setting once at
 * start, then every frame the setting is rewritten from the toggle.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeMusic : MonoBehaviour
{
    public Toggle checkBox;

    void Start()
    {
        {
            if (PlayerPrefs.HasKey("music"))
            {
                // A stored 0 means music on, so the box is checked; 1 unchecks it.
                if (PlayerPrefs.GetInt("music") == 0)
                {
                    checkBox.isOn = true;
                }

                else if (PlayerPrefs.GetInt("music") == 1)
                {
                    checkBox.isOn = false;
                }
            }
        }
    }

    void Update()
    {
        {
            if (checkBox.isOn)
            {
                PlayerPrefs.SetInt("music", 0);
            }

            else if (!checkBox.isOn)
            {
                PlayerPrefs.SetInt("music", 1);
            }

            Debug.Log(PlayerPrefs.GetInt("music"));
        }
    }
}
