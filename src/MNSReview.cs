/*
 * Shows a rate-us popup, with log-only listeners, when Start runs soon after launch.
 */
using UnityEngine;



public class MNSReview : MNFeaturePreview
{

    public string appleId = "appleID in here";
    public string androidAppUrl = "market://details?id=com.android.vending";

    void Start()
    {
        int r = 0;

        // r becomes 0 only when fewer than 10 real seconds have passed since startup, so a Start
        // running later shows nothing.
        if(Time.realtimeSinceStartup < 10f)
        {
            r = 0;
        }else
        {
            r = 1;
        }

        if (r == 0)
        {
            MNRateUsPopup popup = new MNRateUsPopup("Cool game?", "Take a moment to rate us", "Rate", "No, Thanks", "Later");
            // Both store identifiers are set on every popup, so one configuration serves either
            // platform.
            popup.SetAppleId(appleId);
            popup.SetAndroidAppUrl(androidAppUrl);
            popup.AddDeclineListener(delegate {
                Debug.Log("rate us declined");
            });
            popup.AddRemindListener(delegate {
                Debug.Log("remind me later");
            });
            popup.AddRateUsListener(delegate {
                Debug.Log("rate us!!!");
            });

            popup.AddDismissListener(delegate {
                Debug.Log("rate us dialog dismissed :(");
            });



            popup.Show();
        }

    }
}
