/*
 * Replays standard input against the game: once levels are registered, Random is seeded and
 * MainMenu is loaded, each line sets held input and runs its frame count, printing level changes
 * and then any non-empty GUI text whose line changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;

Levels.Register();
UnityEngine.Random.seed = 1;
Scene.Load("MainMenu");
Dictionary<GUIText, string> shown = new Dictionary<GUIText, string>();
string level = null;
for (string line; (line = Console.ReadLine()) != null;) {
	for (int frame = Levels.Hold(line); frame > 0; frame--) {
		Scene.Frame();
		if (Application.loadedLevelName != level)
			Console.WriteLine("level " + (level = Application.loadedLevelName));
		Thread.Sleep(20);
	}
	foreach (GUIText text in Levels.texts.Where(t => t && t.text != "")) {
		string screen = text.gameObject.name + ": " + text.text + (text.color.Equals(Color.white) ? "" : " " + text.color);
		if (shown.GetValueOrDefault(text) != screen)
			Console.WriteLine(shown[text] = screen);
	}
}
