// Stand-in for Mobile Native Popups' rate-us dialog: the native dialog is a prompt on the console
// that reads one line.
using System;
using UnityEngine;

public class MNFeaturePreview : MonoBehaviour
{
}

public class MNRateUsPopup(string title, string message, string rate, string decline, string remind)
{
    string appleId, androidAppUrl;
    Action onRate, onDecline, onRemind, onDismiss;

    public void SetAppleId(string id) => appleId = id;
    public void SetAndroidAppUrl(string url) => androidAppUrl = url;
    public void AddRateUsListener(Action listener) => onRate += listener;
    public void AddDeclineListener(Action listener) => onDecline += listener;
    public void AddRemindListener(Action listener) => onRemind += listener;
    public void AddDismissListener(Action listener) => onDismiss += listener;

    // A line equal to a label answers with that button; any other line, or none, dismisses
    public void Show()
    {
        Console.WriteLine($"{title}\n{message}\n[{rate}] [{decline}] [{remind}]");
        string answer = Console.ReadLine();
        if (answer == rate)
        {
            Debug.Log($"Opening the store: {androidAppUrl} (App Store id {appleId})");
        }
        (answer == rate ? onRate : answer == decline ? onDecline : answer == remind ? onRemind : onDismiss)?.Invoke();
    }
}
