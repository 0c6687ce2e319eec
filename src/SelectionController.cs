/*
 * Character selection handlers: Start shows the first character name and sets
 * UFE.currentPlayerSelection to 1, and the buttons move on to the next screen or back to the main
 * menu with a click sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SelectionController : MonoBehaviour {
public int stageIndex;

static public SelectionController instance;
public Image p2;
public Animator p1hover,p2hover;
public Text ch1Name,ch2Name;
CharacterInfo charFirst;
public string[] characterNames;

void Awake(){
	instance = this;
}

// Use this for initialization
void Start () {
	ch1Name.text = characterNames[0];
		UFE.currentPlayerSelection = 1;
	
	}
	
	// Update is called once per frame
	void Update () {


	}



	public void goToStageSelection(){
			UFE.config.gameGUI.characterSelectionScreen.nextScreen();
		// SoundManager.instance must exist here, as it is used without the null check that
		// pauseButton makes.
		SoundManager.instance.simpleButton.Play ();
	}
	
	public void goToBack(){
		UFE.StartMainMenuScreen ();
		SoundManager.instance.simpleButton.Play ();
	}
	
	public void goToBattleScreen() {
	
	}
}
