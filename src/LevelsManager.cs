/*
 * Reads the stored level number once in Start and switches on levels 1 to 10; any other value
 * matches no case.
 */
using UnityEngine;
public class LevelsManager : MonoBehaviour {
public static LevelsManager instance;

	void Awake(){
		instance = this;
	}
	// Use this for initialization
	void Start () {

		loadLevel ();
	}
	
	public void loadLevel(){

		switch (PlayerPrefs.GetInt ("levelno")) {
		case 1:
			
			break;
		case 2:
		
			break;
		case 3:
			break;
		case 4:
			break;
		case 5:
			break;
		case 6:
			break;
		case 7:
			
			break;
		case 8:
			break;
		case 9:
			break;
		case 10:
			break;
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
