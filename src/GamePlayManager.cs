/*
 * Ends a level in the gameplay scene. On success it shows the complete panel, advances the stored
 * level number and may swap in a rate-us prompt; on failure it shows the fail panel. Both paths
 * show ads unless ad removal was bought, then freeze the game with Time.timeScale 0, which
 * GamePlayUIController sets back to 1 before loading a scene. Progress lives in PlayerPrefs keys
 * shared with the level selection and UI scripts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GamePlayManager : MonoBehaviour {
public static GamePlayManager instance;
	void Awake(){
	
		instance = this;
	
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void levelSuccess(){

		GamePlayUIController.instance.levelCompletePanel.SetActive (true);

		if (!InAppConsoli.Instance.isAdPurchased ()) {
			ConsoliAds.Instance.ShowBanner (0);
			ConsoliAds.Instance.ShowInterstitial (1);
		}

		checkNextLevel ();
		// The rate-us counter is skipped when levelno, already advanced by checkNextLevel, equals
		// 10, and once the player has rated.
		if (PlayerPrefs.GetInt ("levelno") != 10) {
			if (PlayerPrefs.GetInt ("rateus") != 1)  {
				checkRateUsVisibleTime ();
			}
		}
		Time.timeScale = 0;
	}

	public void checkNextLevel(){

		int nextLevel = PlayerPrefs.GetInt ("levelno");

		// At or past the highest reached level both keys advance, e.g. levelno 3 and totallevelsno
		// 3 both become 4; replaying an earlier level moves only levelno.
		if (PlayerPrefs.GetInt ("levelno") >= PlayerPrefs.GetInt ("totallevelsno")) {
			nextLevel++;
			PlayerPrefs.SetInt ("levelno", nextLevel);
			PlayerPrefs.SetInt ("totallevelsno", nextLevel);
		} else {
			nextLevel++;
			PlayerPrefs.SetInt ("levelno",nextLevel);
		}
	}
	public void levelFail(){
		GamePlayUIController.instance.subObjectives.SetActive (false);
		GamePlayUIController.instance.levelFailPanel.SetActive (true);

		if (!InAppConsoli.Instance.isAdPurchased ()) {
			ConsoliAds.Instance.ShowBanner (0);
			ConsoliAds.Instance.ShowInterstitial (1);
		}
		Time.timeScale = 0;
	}


	private void checkRateUsVisibleTime(){

		int rateUsCounter = PlayerPrefs.GetInt ("rateuscount");
		rateUsCounter++;
		PlayerPrefs.SetInt ("rateuscount", rateUsCounter);

		// Every third counted success swaps the complete panel for the rate-us panel and resets
		// the counter to 0.
		if (PlayerPrefs.GetInt ("rateuscount") == 3) {

			GamePlayUIController.instance.removeads.SetActive (false);
			GamePlayUIController.instance.levelCompletePanel.SetActive (false);
			GamePlayUIController.instance.levelRateUsPanel.SetActive (true);
			PlayerPrefs.SetInt ("rateuscount", 0);
		}
	}
}
