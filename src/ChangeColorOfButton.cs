/*
 * Marks one button as selected: a click resets the Image of every object tagged "Button" to
 * translucent white, then tints this object's Image cyan.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeColorOfButton : MonoBehaviour
{
    private Image ButtonColor;


    void OnEnable()
    {

        ButtonColor = GetComponent<Image>();
        ButtonColor.color = new Color32(0xFF, 0xFF, 0xFF, 0x68);


    }


    public void ClickButtonChangeColor()
    {
        GameObject[] buttons = GameObject.FindGameObjectsWithTag("Button");

        foreach (GameObject button in buttons)
        {
            button.GetComponent<Image>().color = new Color32(0xFF, 0xFF, 0xFF, 0x68);
        }


        // Comes after the loop, which would undo it if this object is tagged Button.
        ButtonColor.color = new Color32(0x0, 0xFF, 0xFF, 150);

    }
}
