/*
 * Pages through an array of panels one at a time, remembering the shown index in PlayerPrefs so a
 * reload reopens the same panel. Each page change plays a one-second fade overlay, and Update
 * hides whichever navigation button would step past either end.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour
{
    public Animator Anim;
    public GameObject ImageFade;

    public GameObject[] Scenes;

    private int SceneCount = 0;
    public int lastSceneCount = 0;

    public GameObject BackButton, NextButton;

     void Awake()
    {
          Application.targetFrameRate = 60;
    }

    void Start()
    {
        ImageOn();
        // With five panels this is 4; NextButtonSceneChange stops there.
        lastSceneCount = Scenes.Length - 1;

        foreach (GameObject plane in Scenes)
        {
            plane.SetActive(false);
        }
        // The saved index is used as given, so it must lie between 0 and lastSceneCount for the
        // current array.
        SceneCount = PlayerPrefs.GetInt("SceneCount", 0);
        Scenes[SceneCount].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (SceneCount == 0)
        {
            BackButton.SetActive(false);
        }
        else
        {
            BackButton.SetActive(true);
        }

        if (SceneCount == lastSceneCount)
        {
            NextButton.SetActive(false);
        }
        else
        {
            NextButton.SetActive(true);
        }
       
    }

    void ImageOn()
    {
        Anim.enabled = true;
        // Layer -1 plays the state on the first layer that has it, and restarts the fade each
        // call.
        Anim.Play("ImageFade", -1);
        ImageFade.SetActive(true);
        // ImageOff is called by name one second later, disabling the overlay and its Animator.
        Invoke("ImageOff", 1f);
    }

    void ImageOff()
    {
        Anim.enabled = false;
        ImageFade.SetActive(false);
    }


    public void BackButtonSceneChange()
    {
        ImageOn();

        // At index 0 the fade still plays but the panel stays unchanged.
        if (SceneCount > 0)
        {
            foreach (GameObject plane in Scenes)
            {
                plane.SetActive(false);
            }
            SceneCount--;

            // Saving right away keeps the index on disk if the app closes before the next save.
            PlayerPrefs.SetInt("SceneCount", SceneCount);
            PlayerPrefs.Save();

            Scenes[SceneCount].SetActive(true);
        }
    }

    public void NextButtonSceneChange()
    {
        ImageOn();

        if (SceneCount < lastSceneCount)
        {
            foreach (GameObject plane in Scenes)
            {
                plane.SetActive(false);
            }
            SceneCount++;

            PlayerPrefs.SetInt("SceneCount", SceneCount);
            PlayerPrefs.Save();

            Scenes[SceneCount].SetActive(true);
        }
    }

}
