/*
 * Tracks score for a fighting scene and manages audio mute state and a rate-us screen. Each frame,
 * when no object tagged PauseScreen exists and the main camera's AudioSource is muted, it unmutes
 * every AudioSource found, undoing MuteAudio.
 */
using System;
using UnityEngine;

public class ScoreCounter : MonoBehaviour {
	public static ScoreCounter instance;
	public Camera mainCam;
	public AudioSource[] audios;
	public UFEScreen rateUsScreen;
	public int totalScore, timeLeft;


	void Awake(){
		instance = this;
	}

	// Use this for initialization
	void Start () {

	}


	
	// Update is called once per frame
	void Update () {
		if(GameObject.FindGameObjectWithTag("BattleGUI")!=null){
			if(Time.timeScale>0.5f){

			}
		}

		if(GameObject.FindGameObjectWithTag("PauseScreen") == null){
			if(mainCam.GetComponent<AudioSource>().mute){
				UnMuteAudio();
			}
		}
	}

	public void RateUsScreen(bool isPaused){
		if (rateUsScreen != null) {
			// Passing true only shows the screen and leaves the time scale unchanged; false hides
			// it and resumes time at scale 1.
			if (isPaused) {
				rateUsScreen.gameObject.SetActive (true);
			} else {
				rateUsScreen.gameObject.SetActive (false);
				Time.timeScale = 1;
			}
		}

	}

	public void MuteAudio(){
		audios = FindObjectsOfType<AudioSource>();
		
		foreach(AudioSource audio in audios){
			audio.mute = true;
		}
	}

	void UnMuteAudio(){
		audios = FindObjectsOfType<AudioSource>();
		
		foreach(AudioSource audio in audios){
			audio.mute = false;
		}
	}

	public void scoreCounter(ControlsScript controlsScript){
		// Scores only for the object named Player1 when its opponent script's comboHits exceeds 2,
		// adding 10 per hit; e.g. 4 hits adds 40.
		if(controlsScript.gameObject.name.Equals("Player1") && controlsScript.opControlsScript.comboHits > 2 ){
			totalScore = totalScore + (controlsScript.opControlsScript.comboHits*10);
		}

	}

	public void submitScore(){

		// Each unit of remaining time adds one point to the total.
		totalScore = totalScore + timeLeft;
	}
}
