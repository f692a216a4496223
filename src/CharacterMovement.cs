using UnityEngine;

public class CharacterMovement : MonoBehaviour
{
    public int GunNumber;
    // One per character, in the menu's order
    public Animator[] Anim;
    public int PlayerCharacter;

    void Start()
    {
        // The character picked in the menu
        PlayerCharacter = PlayerPrefs.GetInt("PlayerCharacter", 0);
    }
}
