/*
 * Drives the level-select screen. Awake writes the unlocked level count to PlayerPrefs and hides
 * the lock images of unlocked levels; the arrows switch between two panels of buttons. A level
 * button stores its number in levelno and shows only that level's preview image, and select_Level
 * shows the loading object, leaving levelno for the gameplay scene to read.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class LevelSelectionController : MonoBehaviour {

	public GameObject levelPanel1,levelPanel2;
	public GameObject loading;
	public GameObject[] lockImg;
	private int levelCounter = 0;

	//level select img
	private GameObject[] hvr;
	public GameObject[] levelImage;
	public GameObject vidBtn;
	public Image leftArrow,rightArrow;
	// Use this for initialization
	void Awake () {

		unlockLevels ();
		onVideoAvailable ();
	}

	void onVideoAvailable(){

	}

	void unlockLevels(){

		// totallevelsno is written as 10 before any check, so the loop below hides the first ten
		// lock images.
		PlayerPrefs.SetInt ("totallevelsno", 10);

		if (PlayerPrefs.GetInt ("totallevelsno") >= 10) {
			PlayerPrefs.SetInt ("totallevelsno", 10);
		}
		levelImage [0].SetActive (true);
		Debug.Log (PlayerPrefs.GetInt ("totallevelsno") + " " + PlayerPrefs.GetInt ("levelno"));


		if (PlayerPrefs.GetInt ("totallevelsno") == 0) {
			PlayerPrefs.SetInt ("totallevelsno", 1);
		} else {
			
			// Lock image i belongs to level i+1; lockImg needs at least totallevelsno entries.
			for (int i = 0; i < PlayerPrefs.GetInt ("totallevelsno"); i++) {
				lockImg[i].SetActive (false);
			}
		}
	}

	public void leftArrowClicked(){
		leftArrow.enabled = false;
		levelPanel1.SetActive (true);
		rightArrow.enabled = true;
		levelPanel2.SetActive (false);

	}
	public void rightArrowClicked(){
		leftArrow.enabled = true;
		levelPanel1.SetActive (false);
		rightArrow.enabled = false;
		levelPanel2.SetActive (true);
	}

	// Update is called once per frame
	void Update () {
	}

	public void select_Level(){

		// A levelno of 0 means no level has been chosen yet, so it defaults to level 1.
		if (PlayerPrefs.GetInt ("levelno") == 0) {
			PlayerPrefs.SetInt ("levelno", 1);
		}
		loading.SetActive (true);
	}
	public void Back(){
		SceneManager.LoadScene ("MainMenu");
	}
		
	public void levelNoClick(GameObject levelButton){

		// The button's GameObject name must be an integer level number such as "7"; int.Parse
		// throws otherwise.
		int levelValue = int.Parse (levelButton.name);
		PlayerPrefs.SetInt ("levelno", levelValue);

		Debug.Log ("current level Val" + PlayerPrefs.GetInt ("levelno"));

		// Choosing a level at or above the recorded highest raises totallevelsno to it.
		if (PlayerPrefs.GetInt ("totallevelsno") <= levelValue) {
			PlayerPrefs.SetInt ("totallevelsno", levelValue);
		}
		// Only index levelValue - 1 stays active among the ten preview images; e.g. level 7 shows
		// levelImage[6].
		for (int i = 0; i < 10; i++) {
			if (i == levelValue - 1) {
				levelImage [i].SetActive (true);
			} else {
				levelImage [i].SetActive (false);
			}
		}
	}

	public void watchVideo(){
	
	}
}
