/*
 * Button handlers for the gameplay panels: pause, resume, restart, next level, rate us and return
 * to the main menu. GamePlayManager and the pause coroutine freeze time at 0, so every handler
 * that resumes or loads a scene first sets Time.timeScale to 1. The static instance set in Awake
 * lets GamePlayManager reach the panel objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GamePlayUIController : MonoBehaviour {
public GameObject pausePanel;
public GameObject levelCompletePanel;
public GameObject levelFailPanel;
public GameObject levelTimesUpPanel;
public GameObject levelRateUsPanel;
public GameObject lvlCmpltNextBtn;
public GameObject removeads,subObjectives;

public static GamePlayUIController instance;

	void Awake(){
		instance = this;


		if (!InAppConsoli.Instance.isAdPurchased ())
			ConsoliAds.Instance.HideBanner ();
	}
	// Use this for initialization
	void Start () {


		if (!InAppConsoli.Instance.isAdPurchased ())
			ConsoliAds.Instance.HideBanner ();
		// Time.timeScale is restored in case the previous scene was left frozen at 0.
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void pauseButton(){

		if (SoundManager.instance != null) {
			SoundManager.instance.simpleButton.Play ();

		}

		// The panel and mute come after a 0.25 s wait, letting the click sound start before
		// AudioListener.volume drops to 0.
		StartCoroutine (setvolume ());
	}

	IEnumerator setvolume(){
		yield return new WaitForSeconds (0.25f);
		pausePanel.SetActive (true);
		// AudioListener.volume is global, so the pause-menu handlers set it back to 1.
		AudioListener.volume = 0;

		Time.timeScale = 0f;
	}

	public void pauseMainMenu(){

		AudioListener.volume = 1;
		Time.timeScale = 1;
		if (!InAppConsoli.Instance.isAdPurchased ())
			ConsoliAds.Instance.ShowInterstitial (1);

		SceneManager.LoadScene ("MainMenu");
	}
	public void pauseRestart(){
		Time.timeScale = 1;
		AudioListener.volume = 1;
		SceneManager.LoadScene ("GamePlayScene");
	}
	public void pauseResume(){
		AudioListener.volume = 1;
		Time.timeScale = 1;
		pausePanel.SetActive (false);
	}

	public void MainMenu(){
		Time.timeScale = 1;

		SceneManager.LoadScene ("MainMenu");
	}

	public void levelCompleteMainMenu(){
		Time.timeScale = 1;
		SceneManager.LoadScene ("MainMenu");
	}

	public void levelCompleteRestart(){
		Time.timeScale = 1;

		int current_level = PlayerPrefs.GetInt ("levelno");
		// levelSuccess already advanced levelno, so it is stepped back to replay the same level;
		// e.g. finishing level 4 stored 5, and this stores 4 again.
		current_level--;
		PlayerPrefs.SetInt ("levelno", current_level);
	
		SceneManager.LoadScene ("GamePlayScene");
	}

	public void Restart(){
		Time.timeScale = 1;
		SceneManager.LoadScene ("GamePlayScene");
	}

	public void Next(){
		Time.timeScale = 1;


		// levelno already points at the next level; a value above 10 has no level to load, so the
		// main menu opens instead.
		if (PlayerPrefs.GetInt ("levelno") > 10) {
			SceneManager.LoadScene ("MainMenu");
		} else {
			SceneManager.LoadScene ("GamePlayScene");
		}
		removeads.SetActive (false);
	}

	public void Cancel(){
		levelCompletePanel.SetActive (true);
		levelRateUsPanel.SetActive (false);
	}

	public void showHelpPanel(){
		
		Time.timeScale = 0;
	}

	public void showInfoPanel(){
		
		Time.timeScale = 0;
	}

	public void hideInfoAndHelp(){
		Time.timeScale = 1;
	}

	/// <summary>
	/// The store page opens only without an ad purchase, but the rateus flag is set either way,
	/// which stops GamePlayManager counting toward the prompt.
	/// </summary>
	public void rateUS(){

		levelRateUsPanel.SetActive (false);
		levelCompletePanel.SetActive (true);
			if (!InAppConsoli.Instance.isAdPurchased ())
				Application.OpenURL (ConsoliAds.Instance.RateUsURL());
		PlayerPrefs.SetInt ("rateus", 1);
	}
}
