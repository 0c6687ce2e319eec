using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadMainMenu : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Calls loadScene by name after two seconds, so renaming that method silently stops the
        // menu from loading.
        Invoke("loadScene", 2);
    }
    void loadScene()
    {
        SceneManager.LoadScene("MainMenu");
    }
    // Update is called once per frame
    void Update()
    {
	
    }
}
