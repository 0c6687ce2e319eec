/*
 * Each test works only through Program.Do, which is also how a typed line runs, and then checks
 * Engine's objects, PlayerPrefs, Time, AudioListener and the captured console output. The
 * constructor redirects Console into a StringWriter and puts back the static values that tests
 * change. Engine keeps its objects between tests, but every test begins with a load, which clears
 * them. Do fails the test on any line that Program.Do reports with "can't". LoadedBy compares
 * Engine.loads before and after a line. Lines drains the captured text, so each check sees only
 * what was printed since its last call.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game as the example does: it loads a scene, sends the player's lines and
// reads the objects, PlayerPrefs and printed lines.
public class JobTests {
	readonly StringWriter printed = new StringWriter();

	public JobTests() {
		Console.SetOut(printed);
		// Register writes the builders by key, so running it again for each test only replaces
		// them.
		Program.Register();
		PlayerPrefs.DeleteAll();
		Time.timeScale = AudioListener.volume = 1;
		Application.quit = false;
		InAppConsoli.Instance.purchased = false;
	}

	static void Do(params string[] lines) {
		foreach (string line in lines)
			Assert.DoesNotContain("can't", Program.Do(line));
	}

	// The scene that the line loaded, or null.
	static string LoadedBy(string line) {
		int loads = Engine.loads;
		Do(line);
		// A load happens in the frame that Do runs after the line, so a "load" line or a button
		// that calls LoadScene shows up here.
		return Engine.loads > loads ? Engine.scene : null;
	}

	static bool Shown(string name) => Program.Find(name)?.activeInHierarchy == true;

	static int Pref(string key) => PlayerPrefs.GetInt(key);

	string[] Lines() {
		string[] lines = printed.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
		// Clearing the buffer means the next call returns only the newer lines.
		printed.GetStringBuilder().Clear();
		return lines;
	}

	[Fact]
	public void SplashOpensTheMenuAfterTwoSeconds() {
		// Counting from the frame that built Splash, "wait 1.75" takes 14 + 1 frames, or 1.875
		// seconds. "wait 0.25" adds 2 + 1 frames, for 2.25 seconds.
		Do("load Splash", "wait 1.75");
		Assert.Equal("Splash", Engine.scene);
		Assert.Equal("MainMenu", LoadedBy("wait 0.25"));
	}

	[Fact]
	public void MenuPlacesThePrivacyButtonAndAsksBeforeQuitting() {
		Do("load MainMenu");
		// The "(Clone)" suffix comes from Object.Instantiate. The check expects the copy under
		// MainMenu rather than under Canvas.
		GameObject copy = Program.Find("Privacy(Clone)");
		Assert.Same(Program.Find("MainMenu").transform, copy.transform.parent);
		Assert.Equal(new Vector2(20, 20), copy.GetComponent<RectTransform>().sizeDelta);
		// The key counts as down only in the frame that this line runs.
		Do("key Escape");
		Assert.True(Shown("ExitUI"));
		Lines();
		Do("MainMenu.no");
		Assert.False(Shown("ExitUI"));
		// "no" has to play the click exactly once.
		Assert.Equal(new[] { "play ButtonClick" }, Lines());
		Do("key Escape", "MainMenu.yes");
		Assert.True(Application.quit);
	}

	[Fact]
	public void AdsShowUntilTheyAreRemoved() {
		Do("load MainMenu", "LevelSelection.SetActive true");
		Assert.Contains("ads: show interstitial 1", Lines());
		Do("LevelSelection.select_Level");
		Assert.Contains("ads: hide banner", Lines());
		Do("wait 0", "GamePlay.levelFail");
		// Distinct keeps the first time each ad line appears, in order, so calls that repeat don't
		// change the check.
		Assert.Equal(new[] { "ads: hide banner", "ads: show banner 0", "ads: show interstitial 1" }, Lines().Where(l => l.StartsWith("ads")).Distinct());

		PlayerPrefs.SetInt("RemoveAds", 1);
		// Both the pref and the purchase flag are set, because nothing in the game sets the
		// purchase flag.
		InAppConsoli.Instance.purchased = true;
		Do("load MainMenu");
		Behaviour exit = Program.Find("MainMenu").GetComponent<GameExit>(), test = Program.Find("Canvas").GetComponent<Test>();
		foreach (Behaviour hider in new[] { exit, test }) {
			// Only one of the two behaviours is enabled on each pass, so each must hide RemoveAds
			// on its own.
			exit.enabled = test.enabled = false;
			hider.enabled = true;
			Do("RemoveAds.SetActive true");
			Assert.False(Shown("RemoveAds"));
		}
		Do("load GamePlayScene", "GamePlay.levelSuccess", "GamePlayUI.rateUS", "GamePlayUI.pauseMainMenu");
		Assert.DoesNotContain(Lines(), l => l.StartsWith("ads") || l.StartsWith("open"));
	}

	[Fact]
	public void LevelSelectionUnlocksAndPicksLevels() {
		Do("load MainMenu", "LevelSelection.SetActive true");
		// activeSelf checks each lock's own flag, whatever the state of its parents.
		Assert.All(Enumerable.Range(1, 10), i => Assert.False(Program.Find("Lock" + i).activeSelf));
		Do("LevelSelection.rightArrowClicked");
		Assert.True(Shown("LevelPage2") && !Shown("LevelPage1") && !Program.Find("RightArrow").GetComponent<Image>().enabled);
		Do("LevelSelection.leftArrowClicked");
		Assert.True(Shown("LevelPage1") && !Shown("LevelPage2") && !Program.Find("LeftArrow").GetComponent<Image>().enabled);
		Do("LevelSelection.levelNoClick 3");
		Assert.Equal(3, Pref("levelno"));
		Assert.True(Shown("LevelImage3") && !Shown("LevelImage1"));
		Assert.Equal("MainMenu", LoadedBy("LevelSelection.Back"));
		Assert.False(Shown("LevelSelection"));
	}

	[Fact]
	public void PlayingWithNoLevelPickedStartsLevelOne() {
		Do("load MainMenu", "LevelSelection.SetActive true", "LevelSelection.select_Level");
		Assert.Equal(1, Pref("levelno"));
		Assert.True(Shown("Loading"));
		// "wait 0" runs only the one frame of its own line, and the pending load happens in it.
		Assert.Equal("GamePlayScene", LoadedBy("wait 0"));
	}

	[Fact]
	public void WinningAdvancesTheLevelAndEveryThirdWinAsksForARating() {
		PlayerPrefs.SetInt("levelno", 3);
		PlayerPrefs.SetInt("totallevelsno", 3);
		Do("load GamePlayScene", "GamePlay.levelSuccess");
		Assert.True(Shown("levelCompletePanel"));
		// A win raises both counters by one, from 3 to 4, and stops time.
		Assert.Equal((4, 4, 0f), (Pref("levelno"), Pref("totallevelsno"), Time.timeScale));
		PlayerPrefs.SetInt("levelno", 2);
		PlayerPrefs.SetInt("totallevelsno", 5);
		Do("GamePlay.levelSuccess");
		// rateuscount is 2 after the second win. The third win resets it to 0 and shows the rating
		// panel instead of the complete panel.
		Assert.Equal((3, 5, 2), (Pref("levelno"), Pref("totallevelsno"), Pref("rateuscount")));
		Do("GamePlay.levelSuccess");
		Assert.True(Shown("levelRateUsPanel") && !Shown("levelCompletePanel") && !Shown("removeads"));
		Assert.Equal(0, Pref("rateuscount"));
		PlayerPrefs.SetInt("levelno", 9);
		Do("GamePlay.levelSuccess");
		Assert.Equal(0, Pref("rateuscount"));
	}

	[Fact]
	public void FailingShowsTheFailPanelAndStopsTheGame() {
		Do("load GamePlayScene", "GamePlay.levelFail");
		Assert.True(Shown("levelFailPanel") && !Shown("subObjectives"));
		Assert.Equal(0, Time.timeScale);
	}

	[Theory]
	[InlineData("pauseResume", null)]
	[InlineData("pauseRestart", "GamePlayScene")]
	[InlineData("pauseMainMenu", "MainMenu")]
	public void PauseStopsTheGameAfterTheClick(string button, string scene) {
		Do("load GamePlayScene", "GamePlayUI.pauseButton");
		// In the click's own frame the panel stays hidden. It shows only after "wait 0.25" has run
		// three more frames.
		Assert.False(Shown("pausePanel"));
		Do("wait 0.25");
		Assert.True(Shown("pausePanel"));
		Assert.Equal((0f, 0f), (AudioListener.volume, Time.timeScale));
		// With null for resume, the line must load no scene.
		Assert.Equal(scene, LoadedBy("GamePlayUI." + button));
		// Every one of the three buttons must bring volume and time scale back to 1.
		Assert.Equal((1f, 1f), (AudioListener.volume, Time.timeScale));
		Assert.False(Shown("pausePanel"));
	}

	[Fact]
	public void LevelCompleteButtons() {
		PlayerPrefs.SetInt("levelno", 10);
		Do("load GamePlayScene", "GamePlay.levelSuccess");
		// At level 10, Next returns to the menu. At level 9, it reloads the play scene.
		Assert.Equal("MainMenu", LoadedBy("GamePlayUI.Next"));
		PlayerPrefs.SetInt("levelno", 9);
		Do("load GamePlayScene", "GamePlay.levelSuccess");
		Assert.Equal("GamePlayScene", LoadedBy("GamePlayUI.Next"));
		Assert.Equal(1, Time.timeScale);
		Do("GamePlay.levelSuccess");
		Assert.Equal("GamePlayScene", LoadedBy("GamePlayUI.levelCompleteRestart"));
		Assert.Equal(10, Pref("levelno"));
		Do("GamePlay.levelSuccess");
		Assert.Equal("MainMenu", LoadedBy("GamePlayUI.levelCompleteMainMenu"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RatingOpensTheStoreAndStopsCountingWins() {
		PlayerPrefs.SetInt("rateuscount", 2);
		Do("load GamePlayScene", "GamePlay.levelSuccess", "GamePlayUI.Cancel");
		// Cancel hides the rating panel and leaves the complete panel up.
		Assert.True(Shown("levelCompletePanel") && !Shown("levelRateUsPanel"));
		Lines();
		Do("GamePlayUI.rateUS", "GamePlay.levelSuccess");
		// The store address is what ConsoliAds.RateUsURL returns, printed by Application.OpenURL
		// with "open ".
		Assert.Contains("open https://store.example/rate", Lines());
		Assert.Equal((1, 0), (Pref("rateus"), Pref("rateuscount")));
	}

	[Fact]
	public void HelpAndInfoStopTimeUntilHidden() {
		Do("load GamePlayScene", "GamePlayUI.showHelpPanel");
		Assert.Equal(0, Time.timeScale);
		Do("GamePlayUI.hideInfoAndHelp");
		Assert.Equal(1, Time.timeScale);
		Do("GamePlayUI.showInfoPanel");
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void SoundsPlayTheirClips() {
		Do("load MainMenu");
		Lines();
		Do("MainMenu.PaussedButtonSound", "MySoundManager.PlayFireSound", "MySoundManager.PlayFireSoundAI", "MySoundManager.PlayDestroySound", "MySoundManager.PlayCollisionSound",
			"MySoundManager.PlayHealthSound", "MySoundManager.PlayButtonSound", "MySoundManager.PerfectSound", "MySoundManager.TimeOverSound");
		// The expected names are MySoundManager's AudioClip fields, named by Program.Fill.
		// ButtonSoundScript's click on MainMenu also plays button_Sound.
		Assert.Equal(new[] { "button_Sound", "fire_Sound", "fire_Sound_AI", "destroy_Sound", "collision_Sound", "health_Sound", "button_Sound", "perfecty_Sound", "timeover_Sound" },
			Lines().Select(l => l.Replace("play ", "")));

		MySoundManager old = MySoundManager.Instance;
		Do("load GamePlayScene");
		MySoundManager made = MySoundManager.Instance;
		// The load destroyed the old manager, so it compares equal to null. Reading Instance in
		// the new scene gives a different, live manager, and reading it again gives the same one.
		Assert.True(old == null && made != null);
		Assert.NotSame(old, made);
		Assert.Same(made, MySoundManager.Instance);
		made.PlayButtonSound();
	}

	[Fact]
	public void AnalyticsSendsEachEvent() {
		Do("load Splash");
		Lines();
		// No object is named GA_Analytics, so each line calls a static method on that class. Its
		// words are split across the method's parameters.
		Do("GA_Analytics.LogScreen Garage", "GA_Analytics.LogEvent Coins Earn 5", "GA_Analytics.GamePlayStart 3", "GA_Analytics.GamePlayComplete 4",
			"GA_Analytics.GamePlayFail 5", "GA_Analytics.AddVirtualCurrency Gold 20 Reward", "GA_Analytics.RemoveVirtualCurrency Gold 15 Cars Red");
		Assert.Equal(new[] {
			"analytics: design LogScreen:Garage",
			"analytics: design Coins:Earn:5",
			"analytics: progression Start GamePlay:level:3 score 3",
			"analytics: progression Complete GamePlay:level:4 score 4",
			"analytics: progression Fail GamePlay:level:5 score 5",
			"analytics: resource Source Gold 20 item type 'Reward' item id ''",
			"analytics: resource Sink Gold 15 item type 'Cars' item id 'Red'" }, Lines());
	}

	[Fact]
	public void FightSelectionShowsTheFirstFighterAndMovesOn() {
		// UFE's static field is not reset by the constructor, so this test sets it itself.
		UFE.currentPlayerSelection = 0;
		Do("load Fight");
		Assert.Equal("Fighter 1", Program.Find("Ch1Name").GetComponent<Text>().text);
		Assert.Equal(1, UFE.currentPlayerSelection);
		Lines();
		Do("CharacterSelection.goToStageSelection", "CharacterSelection.goToBack");
		Assert.Equal(new[] { "UFE: next screen after character selection", "play ButtonClick", "UFE: main menu screen", "play ButtonClick" }, Lines());
	}

	[Fact]
	public void ScoreCountsPlayerOnesCombosOverTwoHits() {
		// The argument "Player1" is turned into the ControlsScript component on that object. Hits
		// are set on the other fighter, and a combo of 2 scores nothing.
		Do("load Fight", "Player2.comboHits 2", "ScoreCounter.scoreCounter Player1");
		Assert.Equal(0, ScoreCounter.instance.totalScore);
		Do("Player2.comboHits 4", "ScoreCounter.scoreCounter Player1", "Player1.comboHits 5", "ScoreCounter.scoreCounter Player2");
		// The 4-hit combo for Player1 scores 40. Player1's 5 hits, passed with Player2, add
		// nothing.
		Assert.Equal(40, ScoreCounter.instance.totalScore);
		Do("ScoreCounter.timeLeft 7", "ScoreCounter.submitScore");
		// A timeLeft of 7 adds 7 on submit, giving 47.
		Assert.Equal(47, ScoreCounter.instance.totalScore);
	}

	[Fact]
	public void FightMuteHoldsOnlyUnderThePauseScreen() {
		Do("load Fight", "PauseScreen.SetActive true", "ScoreCounter.MuteAudio");
		Assert.All(new[] { "MainCamera", "ButtonClick" }, name => Assert.True(Program.Find(name).GetComponent<AudioSource>().mute));
		Do("PauseScreen.SetActive false");
		Assert.All(new[] { "MainCamera", "ButtonClick" }, name => Assert.False(Program.Find(name).GetComponent<AudioSource>().mute));

		Time.timeScale = 0;
		// "true" is converted to the bool parameter of a method named like a component type.
		Do("ScoreCounter.RateUsScreen true");
		Assert.True(Shown("RateUsScreen"));
		Assert.Equal(0, Time.timeScale);
		Do("ScoreCounter.RateUsScreen false");
		Assert.False(Shown("RateUsScreen"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void VehicleCounterStaysWithinTheFiveVehicles() {
		Do("load MainMenu");
		Lines();
		Do("VehicleSelection.left", "VehicleSelection.right", "VehicleSelection.right", "VehicleSelection.right", "VehicleSelection.right", "VehicleSelection.right");
		// The counter stays between 0 and 4: "left" at 0 stays at 0, and the last "right" stays at
		// 4.
		Assert.Equal(new[] { "left vehicle0", "right vehicle1", "right vehicle2", "right vehicle3", "right vehicle4", "right vehicle4" }, Lines());
	}
}
