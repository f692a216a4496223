/*
 * Shows a panel with the number of coins needed and hides it on request.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CloseGoldErrorPanel : MonoBehaviour
{
    public GameObject CloseGoldPanel;
    public TextMeshProUGUI CoinsNeededText;
    
    public void GoldPanelOn(int CoinsNeeded)
    {
        CloseGoldPanel.SetActive(true);
        // Shown as a plain integer, with no padding.
        CoinsNeededText.text = CoinsNeeded.ToString();
    }

    public void CloseGoldPanelFunction()
    {
        CloseGoldPanel.SetActive(false);
    }
}
