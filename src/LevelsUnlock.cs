/*
 * Turns two pairs of objects on or off once, at start, by comparing the saved "Coins" total
 * against fixed limits.
 */
using UnityEngine;
using TMPro;

public class LevelsUnlock : MonoBehaviour
{
    public GameObject SecondLevelUnlock, ThirdLevelUnlock, BgSecondImage, BgThirdImage;

    // Start is called before the first frame update
    void Start()
    {
        // A missing "Coins" key reads as 0, so both pairs show; with 150 coins the second pair is
        // hidden and the third still shows.
        if (PlayerPrefs.GetInt("Coins") <= 100)
        {
            BgSecondImage.SetActive(true);
            SecondLevelUnlock.SetActive(true);
        }
        else
        {
            BgSecondImage.SetActive(false);
            SecondLevelUnlock.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Coins") <= 300)
        {
            BgThirdImage.SetActive(true);
            ThirdLevelUnlock.SetActive(true);
        }
        else
        {
            BgThirdImage.SetActive(false);
            ThirdLevelUnlock.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
