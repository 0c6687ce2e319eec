/*
 * On start, hides the banner when isAdPurchased is false, then asynchronously loads GamePlayScene,
 * logging once loading completes.
 */
using UnityEngine;
using System.Collections;

public class AsynchLoadingScene : MonoBehaviour
{
    IEnumerator Start()
    {
        if (!InAppConsoli.Instance.isAdPurchased())
        {
            ConsoliAds.Instance.HideBanner();
        }

        yield return Application.LoadLevelAsync("GamePlayScene");
        Debug.Log("Loading complete");
    }
}
