// Plays the Unity engine's part for the game's scripts: builds each scene with the objects and
// inspector fields they read (placeholder sounds and images), runs the frames, and carries out
// the lines a player types on standard input (see README). The game's logic stays in src/.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// Every line that Do carries out ends with one frame of this length. A "wait" also runs one
	/// frame of this length for each step. For example, "wait 1.75" runs 14 frames (t = 0 to
	/// 1.625), and Do then runs one more, so 1.875 seconds of scaled time pass.
	/// </summary>
	public const float FrameTime = 0.125f;

	public static void Main() {
		// Register has to fill Engine.scenes first. "load Splash" only sets the pending scene, and
		// the frame that Do runs then builds it.
		Register();
		Console.WriteLine(Do("load Splash"));
		string line;
		// The loop ends when Application.Quit sets the flag or when standard input runs out.
		while (!Application.quit && (line = Console.ReadLine()) != null)
			Console.WriteLine(Do(line));
	}

	// Carries out one line, runs a frame, and tells what the player now sees.
	public static string Do(string line) {
		// Do records the active objects and the load count before the line runs, so that the
		// report can show what changed.
		List<GameObject> before = Active();
		int loads = Engine.loads;
		try {
			// The line splits at the first space only, so the value keeps its own spaces. For
			// example, "GA_Analytics.LogEvent Coins Earn 5" gives the verb "GA_Analytics.LogEvent"
			// and the value "Coins Earn 5".
			string[] words = line.Split(' ', 2);
			Act(words[0], words.Length > 1 ? words[1] : "");
			Engine.Frame(FrameTime);
		} catch (Exception e) {
			// A failing line reports the inner exception, because reflection calls wrap what the
			// game throws. If the line itself throws, no frame runs for it.
			return "can't do '" + line + "': " + (e.InnerException ?? e).Message;
		}
		List<GameObject> after = Active();
		// A scene load destroys every object, so a diff would mean nothing and the whole active
		// set is listed. Otherwise only the objects that became active or inactive are listed.
		string seen = Engine.loads != loads ? "active: " + Names(after) : "shown: " + Names(after.Except(before)) + " | hidden: " + Names(before.Except(after));
		// PlayerPrefs.ints is a SortedDictionary, so the prefs are listed in key order.
		return $"{Engine.scene} | timeScale {Time.timeScale} | volume {AudioListener.volume} | prefs {string.Join(" ", PlayerPrefs.ints.Select(p => p.Key + "=" + p.Value))} | {seen}";
	}

	static void Act(string verb, string value) {
		switch (verb) {
		case "key":
			// Any name not in KeyCode throws. The key joins Input.next, and the frame that Do runs
			// next turns it into a GetKeyDown for that frame's Update.
			Input.Press(Enum.Parse<KeyCode>(value));
			return;
		case "wait":
			// The limit is parsed again on each pass. "wait 0" runs no frames here, so only Do's
			// own frame runs.
			for (float t = 0; t < float.Parse(value); t += FrameTime)
				Engine.Frame(FrameTime);
			return;
		case "load":
			SceneManager.LoadScene(value);
			return;
		}
		// The target is the text before the first dot and the member is everything after it. A
		// verb with no dot makes Substring throw, and Do reports that as "can't do".
		string target = verb.Split('.')[0], member = verb.Substring(target.Length + 1);
		GameObject o = Find(target);
		if (o == null) {
			// When no object has the name, the name is looked up as a type in the assembly of the
			// game's scripts. The member is then called or set as a static member, with a null
			// target.
			Type type = typeof(GA_Analytics).Assembly.GetType(target) ?? throw new Exception("no object or class " + target);
			Use(null, type, member, value);
		} else if (member == "SetActive") {
			o.SetActive(bool.Parse(value));
		} else if (!o.GetComponents<Component>().Any(c => Use(c, c.GetType(), member, value))) {
			throw new Exception(target + " has no " + member);
		}
	}

	// Calls a public method or sets a public field, as a UI Button's OnClick would; a field
	// named without a value is printed.
	static bool Use(object target, Type type, string member, string value) {
		// GetMethod throws AmbiguousMatchException if the name is overloaded, and Do reports it
		// like any other failure.
		MethodInfo method = type.GetMethod(member);
		FieldInfo field = type.GetField(member);
		if (method != null) {
			ParameterInfo[] parameters = method.GetParameters();
			// The value is split into no more parts than there are parameters, so the last
			// parameter takes the rest of the line. Too few words make values[i] throw. For
			// example, "Gold 20 Reward" for three parameters gives "Gold", "20" and "Reward".
			string[] values = value.Split(' ', Math.Max(parameters.Length, 1));
			method.Invoke(target, parameters.Select((p, i) => Convert(values[i], p.ParameterType)).ToArray());
		} else if (field != null && value == "") {
			Console.WriteLine(member + " = " + field.GetValue(target));
		} else if (field != null) {
			field.SetValue(target, Convert(value, field.FieldType));
		}
		// Returning false lets Act go on to the next component.
		return method != null || field != null;
	}

	static object Convert(string value, Type type) {
		// Object arguments are given by name. An unknown name passes null.
		if (type == typeof(GameObject))
			return Find(value);
		if (typeof(Component).IsAssignableFrom(type))
			return Find(value).GetComponents<Component>().First(type.IsInstanceOfType);
		return System.Convert.ChangeType(value, type);
	}

	/// <summary>
	/// Inactive objects are found too. Of objects with the same name, the first one created wins.
	/// </summary>
	public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

	static List<GameObject> Active() => Engine.objects.Where(o => o.activeInHierarchy).ToList();

	static string Names(IEnumerable<GameObject> objects) => string.Join(", ", objects.Select(o => o.name));

	static GameObject Obj(string name, Transform parent = null, bool active = true, params Type[] components) {
		GameObject o = new GameObject(name, components);
		o.transform.SetParent(parent);
		o.SetActive(active);
		return o;
	}

	static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component => Obj(name, parent, active).AddComponent<T>();

	// Gives each public field of the type its placeholder, made from the field's name.
	static void Fill(Component component, Type type, Func<string, object> make) {
		// Only fields declared with exactly this type are filled, not fields of a subclass or a
		// base type.
		foreach (FieldInfo field in component.GetType().GetFields().Where(f => f.FieldType == type))
			field.SetValue(component, make(field.Name));
	}

	/// <summary>
	/// ButtonClick is an object of its own, so its Play prints "play ButtonClick", the line the
	/// tests look for.
	/// </summary>
	static void Sounds() => Add<SoundManager>("SoundManager").simpleButton = Add<AudioSource>("ButtonClick");

	/// <summary>
	/// Each builder runs inside Engine.Load while Wake is held back. As a result, Awake runs only
	/// after the whole scene exists, with every field below already set.
	/// </summary>
	public static void Register() {
		Engine.scenes["Splash"] = () => Add<LoadMainMenu>("Splash");

		Engine.scenes["MainMenu"] = () => {
			GameObject menu = Obj("MainMenu");
			menu.AddComponent<GameExit>().exitUI = Obj("ExitUI", menu.transform, false);
			menu.AddComponent<ExitScriptForAd>();
			menu.AddComponent<ButtonSoundScript>();
			Sounds();
			MySoundManager sounds = Add<MySoundManager>("MySoundManager");
			sounds.my_AudioSource = sounds.gameObject.AddComponent<AudioSource>();
			// Each clip is named after its field, so PlayOneShot prints for example "play
			// fire_Sound".
			Fill(sounds, typeof(AudioClip), name => new AudioClip { name = name });
			GameObject canvas = Obj("Canvas");
			canvas.AddComponent<Test>().Canvas = canvas;
			Obj("RemoveAds", canvas.transform).tag = "removeads";
			Obj("Privacy", canvas.transform, true, typeof(RectTransform), typeof(Image)).tag = "MainMenu";

			LevelSelectionController levels = Add<LevelSelectionController>("LevelSelection", canvas.transform, false);
			Transform panel = levels.transform;
			levels.levelPanel1 = Obj("LevelPage1", panel);
			levels.levelPanel2 = Obj("LevelPage2", panel, false);
			levels.leftArrow = Obj("LeftArrow", panel, true, typeof(Image)).GetComponent<Image>();
			levels.rightArrow = Obj("RightArrow", panel, true, typeof(Image)).GetComponent<Image>();
			// Index 0 holds Lock1 and LevelImage1, and so on up to index 9, which holds Lock10 and
			// LevelImage10.
			levels.lockImg = Enumerable.Range(1, 10).Select(i => Obj("Lock" + i, panel)).ToArray();
			levels.levelImage = Enumerable.Range(1, 10).Select(i => Obj("LevelImage" + i, panel, false)).ToArray();
			// Children "1" to "5" go under page 1 and "6" to "10" under page 2.
			for (int i = 1; i <= 10; i++)
				Obj(i.ToString(), (i <= 5 ? levels.levelPanel1 : levels.levelPanel2).transform);
			levels.loading = Add<AsynchLoadingScene>("Loading", panel, false).gameObject;
			Add<VehicleSelectionMenu>("VehicleSelection", canvas.transform, false);
		};

		Engine.scenes["GamePlayScene"] = () => {
			Obj("GamePlay", null, true, typeof(GamePlayManager), typeof(LevelsManager));
			GamePlayUIController ui = Add<GamePlayUIController>("GamePlayUI");
			// Each GameObject field gets a child named after the field. Children whose names end
			// in "Panel", such as pausePanel, start hidden.
			Fill(ui, typeof(GameObject), name => Obj(name, ui.transform, !name.EndsWith("Panel")));
			Sounds();
		};

		Engine.scenes["Fight"] = () => {
			SelectionController selection = Add<SelectionController>("CharacterSelection");
			selection.characterNames = new[] { "Fighter 1", "Fighter 2" };
			selection.ch1Name = Add<Text>("Ch1Name", selection.transform);
			selection.ch2Name = Add<Text>("Ch2Name", selection.transform);
			Sounds();
			ScoreCounter score = Add<ScoreCounter>("ScoreCounter");
			score.mainCam = Obj("MainCamera", null, true, typeof(Camera), typeof(AudioSource)).GetComponent<Camera>();
			score.rateUsScreen = Add<UFEScreen>("RateUsScreen", null, false);
			ControlsScript player1 = Add<ControlsScript>("Player1"), player2 = Add<ControlsScript>("Player2");
			// Each fighter points at the other.
			player1.opControlsScript = player2;
			player2.opControlsScript = player1;
			Obj("PauseScreen", null, false).tag = "PauseScreen";
		};
	}
}
