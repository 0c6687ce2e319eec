// Stand-in for the fighting engine the fight scenes run on, which can't be had here: its screens
// only print a line when they change, and the fighters are plain components.
using System;
using UnityEngine;

public static class UFE {
	public static int currentPlayerSelection;
	public static UFEConfig config = new UFEConfig();

	public static void StartMainMenuScreen() => Console.WriteLine("UFE: main menu screen");
}

public class UFEConfig {
	public UFEGameGUI gameGUI = new UFEGameGUI();
}

public class UFEGameGUI {
	public UFEScreen characterSelectionScreen = new UFEScreen { name = "character selection" };
}

public class UFEScreen : MonoBehaviour {
	public void nextScreen() => Console.WriteLine("UFE: next screen after " + name);
}

public class ControlsScript : MonoBehaviour {
	public ControlsScript opControlsScript;
	public int comboHits;
}

public class CharacterInfo {
}
