/*
 * Drives a character-selection screen. On start, it greys every portrait and highlights the one
 * whose index is stored under "PlayerCharacter". Four public handlers change that stored choice
 * and save it. The first character can always be chosen; the others need the "Coins" preference
 * above a threshold, otherwise a gold error panel opens with the required amount.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AllCharacters : MonoBehaviour
{
    /// <summary>
    /// Indexed by the stored character number 0 to 3, so it needs at least four entries.
    /// </summary>
    public Image[] CharactersImages;


    public GameObject CloseGoldErrorObject;
    CloseGoldErrorPanel CloseGold;

    // Start is called before the first frame update
    void Start()
    {
        // Three of the handlers use CloseGold when coins fall short, so this lookup has to run
        // before they are called.
        CloseGold = CloseGoldErrorObject.GetComponent<CloseGoldErrorPanel>();

        // A stored value outside 0 to 3 matches no branch, so every image keeps its inspector
        // colour.
        if (PlayerPrefs.GetInt("PlayerCharacter", 0) == 0)
        {
            AllCharacterColorOff();
            CharactersImages[0].color = Color.white;
        }
        else if (PlayerPrefs.GetInt("PlayerCharacter", 0) == 1)
        {
            AllCharacterColorOff();
            CharactersImages[1].color = Color.white;
        }
        else if (PlayerPrefs.GetInt("PlayerCharacter", 0) == 2)
        {
            AllCharacterColorOff();
            CharactersImages[2].color = Color.white;
        }
        else if (PlayerPrefs.GetInt("PlayerCharacter", 0) == 3)
        {
            AllCharacterColorOff();
            CharactersImages[3].color = Color.white;
        }
    }

    void AllCharacterColorOff()
    {
        foreach (var item in CharactersImages)
        {
            item.color = Color.gray;
        }
    }

    public void FourthCharacter()
    {
        // The check is strictly greater, so exactly 300 coins still opens the error panel. A
        // missing "Coins" key reads as 0.
        if (PlayerPrefs.GetInt("Coins") > 300)
        {
            AllCharacterColorOff();
            CharactersImages[3].color = Color.white;
            PlayerPrefs.SetInt("PlayerCharacter", 3);
            PlayerPrefs.Save();
        }
        else
        {
            CloseGold.GoldPanelOn(300);
        }
    }
    public void ThirdCharacter()
    {
        if (PlayerPrefs.GetInt("Coins") > 200)
        {
            AllCharacterColorOff();
            CharactersImages[2].color = Color.white;
            PlayerPrefs.SetInt("PlayerCharacter", 2);
            PlayerPrefs.Save();
        }
        else
        {
            CloseGold.GoldPanelOn(200);
        }
    }
    public void SecondCharacter()
    {
        if (PlayerPrefs.GetInt("Coins") > 100)
        {
            AllCharacterColorOff();
            CharactersImages[1].color = Color.white;
            PlayerPrefs.SetInt("PlayerCharacter", 1);
            PlayerPrefs.Save();
        }
        else
        {
            CloseGold.GoldPanelOn(100);
        }
    }

    public void FirstCharacter()
    {
        AllCharacterColorOff();
        CharactersImages[0].color = Color.white;
        PlayerPrefs.SetInt("PlayerCharacter", 0);
        PlayerPrefs.Save();
    }
}
