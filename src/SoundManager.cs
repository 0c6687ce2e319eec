using UnityEngine;

public class SoundManager : MonoBehaviour
{

    public static SoundManager instance;
    public AudioSource simpleButton;

    void Awake()
    {
        // The last SoundManager to wake overwrites instance; callers reach the button click
        // through this field.
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
	
    }
	
    // Update is called once per frame
    void Update()
    {
	
    }
}
