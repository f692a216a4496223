/*
 * Adds one to the saved "Coins" total for each trigger hit by an object tagged "Coin", then plays
 * a sound and destroys that coin.
 */
using UnityEngine;
using TMPro;


public class PlayerCoinTouch : MonoBehaviour
{

    public AudioClip ClickSound;

    // Start is called before the first frame update
    void Start()
    {

    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Coin")
        {
            int coins = PlayerPrefs.GetInt("Coins", 0);
            // Pre-increment stores the new value, so 4 saved coins become 5.
            PlayerPrefs.SetInt("Coins", ++coins);
            PlayerPrefs.Save();

            AudioSource.PlayClipAtPoint(ClickSound, transform.position, 0.2f);
            Destroy(collision.gameObject);
        }
    }
}
