using UnityEngine;
using UnityEngine.SceneManagement;
using ControlFreak2;

public class PauseManager : MonoBehaviour
{
    public GameObject PausePanel;

    // Start is called before the first frame update
    void Start()
    {
        PausePanel.SetActive(false);
        // timeScale is global and survives scene loads, so it is reset here.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {
        Pause();
    }

    public void Pause()
    {
        if (CF2Input.GetKeyDown(KeyCode.Pause))
        {
            PausePanel.SetActive(true);
            Time.timeScale = 0;
        }
    }
    public void Play()
    {
        PausePanel.SetActive(false);
        Time.timeScale = 1;
    }

    public void GotoHome()
    {
        SceneManager.LoadScene("Menu");
        // Without this the menu would open frozen at timeScale 0.
        Time.timeScale = 1;
    }
}
