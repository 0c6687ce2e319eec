/*
 * Manages the exit prompt and the remove-ads button. Awake sets the static instance and clones the
 * MainMenu-tagged object under this transform at a fixed size and position, and Start finds the
 * removeads-tagged object. Escape opens exitUI, and yes and no play the click sound and close it,
 * with yes also quitting.
 */
using UnityEngine;

public class GameExit : MonoBehaviour
{
    public GameObject exitUI, removeadB;
    public GameObject PrivacyButton;
    public static GameExit instance;

    void Awake()
    {
        instance = this;
        Privacy();
    }
    void Privacy()
    {

        PrivacyButton = GameObject.FindGameObjectWithTag("MainMenu");
        GameObject PrivacyB = Instantiate(PrivacyButton);
        PrivacyB.transform.parent = null;
        PrivacyB.transform.SetParent(this.transform);
        PrivacyB.GetComponent<UnityEngine.UI.Image>().SetNativeSize();

        PrivacyB.GetComponent<RectTransform>().sizeDelta = new Vector2(20, 20);
        PrivacyB.GetComponent<RectTransform>().localScale = Vector3.one;
        PrivacyB.GetComponent<RectTransform>().position = new Vector3(400, -200, 0f);
        PrivacyB.transform.SetSiblingIndex(5);
        // From here on, PrivacyButton refers to the clone, not the tagged original.
        PrivacyButton = PrivacyB;

    }
    void Start()
    {
        removeadB = GameObject.FindGameObjectWithTag("removeads");
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            exitUI.SetActive(true);
        }
        // GetInt returns 0 when the key is absent, so the button stays visible until RemoveAds is
        // set to 1.
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            removeadB.SetActive(false);
        }
    }

    public void yes()
    {
        SoundManager.instance.simpleButton.Play();
        exitUI.SetActive(false);
        Application.Quit();
    }

    public void no()
    {
        SoundManager.instance.simpleButton.Play();
        exitUI.SetActive(false);
    }
}
