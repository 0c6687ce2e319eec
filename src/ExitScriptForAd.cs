/*
 * Shows a banner ad and an interstitial ad at start unless the saved RemoveAds setting is 1.
 */
using UnityEngine;

public class ExitScriptForAd : MonoBehaviour
{
    void Start()
    {
        // An unset key reads as 0, so ads show until RemoveAds is saved as 1.
        if (PlayerPrefs.GetInt("RemoveAds") != 1)
        {
            ConsoliAds.Instance.ShowBanner(0);
            ConsoliAds.Instance.ShowInterstitial(1);
        }
    }




    // Update is called once per frame
    void Update()
    {

    }
}
