using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CoinManager : MonoBehaviour
{
    public TextMeshProUGUI Coins;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Totals above 100000000 show as "100000000+". Others are zero-padded to nine digits, so
        // 42 shows "000000042".
        if (PlayerPrefs.GetInt("Coins") > 100000000)
        {
            Coins.text = 100000000 + "+";
        }
        else
        {
            Coins.text = PlayerPrefs.GetInt("Coins").ToString("000000000");
        }
    }

}
