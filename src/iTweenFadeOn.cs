/*
 * Resets the child's x rotation to -90 on every enable, then turns it with iTween. Closing turns
 * it again and disables this object a second later, while the shown text also becomes the saved
 * scene name that LevelName loads.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

/// <summary>
/// This script is created for scoreboard animation when it open.
/// </summary>

public class iTweenFadeOn : MonoBehaviour
{
    public GameObject ChildObject;
    RectTransform rc;
    public TextMeshProUGUI text;

    void OnEnable()
    {
        rc = ChildObject.GetComponent<RectTransform>();
        rc.localRotation = Quaternion.Euler(-90, 0, 0);
        RotateBy();
    }

    void RotateBy(string ease = "easeInOutBack")
    {
        // iTween's RotateBy counts amounts in full turns, so 0.25 rotates 90 degrees on x, after a
        // 0.4 second delay.
        iTween.RotateBy(ChildObject, iTween.Hash("x",0.25, "easeType", ease, "false", "pingPong", "delay", 0.4));
    }

    public void LevelName()
    {
        SceneManager.LoadScene(PlayerPrefs.GetString("LevelName"));
    }
    public void CloseGameObject()
    {
        RotateBy("easeOutBack");
        // The one-second wait lets the closing rotation run before the object is hidden.
        Invoke("InvokeCloseGameObject", 1f);
    }

    void InvokeCloseGameObject()
    {
        gameObject.SetActive(false);
    }


    public void TextofLevel(string Text)
    {
        text.text = Text;
        // LevelName loads the scene with exactly this text, so the label must match a scene name.
        PlayerPrefs.SetString("LevelName", Text);
    }

}
