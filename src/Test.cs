using UnityEngine;

public class Test : MonoBehaviour
{
    public GameObject RemoveAdButton;
    public GameObject Canvas;

    // Start is called before the first frame update
    void Start()
    {
        Canvas.SetActive(true); //This is so the button is run as soon as you start the app!
        // Must follow activating the canvas; tag lookup skips inactive objects.
        RemoveAdButton = GameObject.FindGameObjectWithTag("removeads");
    }

    void Update()
    {
        // Unset key reads 0, so the button stays.
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            RemoveAdButton.SetActive(false);
        }
    }
}
