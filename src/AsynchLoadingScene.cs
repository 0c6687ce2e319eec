using UnityEngine;
using System.Collections;

public class AsynchLoadingScene : MonoBehaviour
{
    System.Collections.IEnumerator Start()
    {
        if (!InAppConsoli.Instance.isAdPurchased())
        {
            ConsoliAds.Instance.HideBanner();
        }

        AsyncOperation async = Application.LoadLevelAsync("GamePlayScene");
        // Suspends this coroutine until the scene finishes loading, so the log only runs
        // afterwards.
        yield return async;
        Debug.Log("Loading complete");
    }
}
