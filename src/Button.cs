/*
 * A numbered grid button: setting Number also rewrites its label, and a click reports that number
 * to the game instance.
 */
using UnityEngine;
using TMPro;

public class Button : MonoBehaviour
{
    public TextMeshProUGUI label;
    private int number;

    public int Number
    {
        get
        {
            return number;
        }
        set
        {
            number = value;
            label.text = value.ToString();
        }
    }

    public void OnClick()
    {
        GameManager.instance.ButtonHasBeenPressed(Number);
    }
}
