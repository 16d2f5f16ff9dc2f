// Stand-in for the Unity engine: the host's side. A level is built by the builder registered under its
// name; each Frame is one 0.02 s step of Start, FixedUpdate, physics, Update, coroutines, destroys and load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Scene {
	public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
	internal static List<GameObject> objects = new List<GameObject>();
	internal static List<GameObject> doomed = new List<GameObject>();
	internal static string pendingLevel;
	static List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();

	internal static List<GameObject> Live() { return objects.Where(o => o.inScene).ToList(); }
	static List<MonoBehaviour> Behaviours() { return Live().SelectMany(o => o.components).OfType<MonoBehaviour>().ToList(); }

	public static void Load(string name) {
		Application.isLoadingLevel = true;
		for (List<GameObject> live = Live(); live.Count > 0; live = Live())
			live.ForEach(Kill);
		objects.Clear();
		doomed.Clear();
		routines.Clear();
		levels[name]();
		Application.loadedLevelName = name;
		Application.isLoadingLevel = false;
	}

	public static void Frame() {
		foreach (MonoBehaviour b in Behaviours())
			if (!b.started) {
				b.started = true;
				Call(b, "Start");
			}
		// FixedUpdate runs exactly once per frame here, while Unity runs it as many times as fixed
		// steps fit the elapsed time.
		foreach (MonoBehaviour b in Behaviours())
			if (b.started)
				Call(b, "FixedUpdate");
		Physics.Step();
		foreach (MonoBehaviour b in Behaviours())
			if (b.started)
				Call(b, "Update");
		// Any yielded value but an unfinished WWW resumes next frame, while Unity also waits on
		// instructions such as WaitForSeconds.
		foreach ((MonoBehaviour owner, IEnumerator routine) r in routines.ToList())
			if (r.owner.destroyed || !(r.routine.Current is WWW www && !www.isDone) && !r.routine.MoveNext())
				routines.Remove(r);
		while (doomed.Count > 0) {
			Kill(doomed[0]);
			doomed.RemoveAt(0);
		}
		objects.RemoveAll(o => o.destroyed);
		Input.previous = new Dictionary<string, float>(Input.held);
		if (pendingLevel != null) {
			string name = pendingLevel;
			pendingLevel = null;
			Load(name);
		}
	}

	internal static void Run(MonoBehaviour owner, IEnumerator routine) {
		if (routine.MoveNext())
			routines.Add((owner, routine));
	}

	internal static void Call(MonoBehaviour b, string name, object arg = null) {
		MethodInfo m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (m != null && !b.destroyed)
			m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
	}

	static void Kill(GameObject go) {
		if (go.destroyed)
			return;
		List<GameObject> tree = go.Tree();
		foreach (GameObject o in tree)
			o.SendMessage("OnDestroy", null);
		foreach (GameObject o in tree) {
			o.destroyed = true;
			o.components.ForEach(c => c.destroyed = true);
		}
		go.transform.Attach(null);
	}
}

public static class Application {
	public static string loadedLevelName { get; internal set; }
	public static bool isLoadingLevel { get; internal set; }
	public static void LoadLevel(string name) { Scene.pendingLevel = name; }
}

public static class Input {
	public static Dictionary<string, float> held = new Dictionary<string, float>();
	internal static Dictionary<string, float> previous = new Dictionary<string, float>();
	/// <summary>
	/// Returns the held value at once, without the smoothing Unity applies to configured axes.
	/// </summary>
	public static float GetAxis(string axisName) { return held.GetValueOrDefault(axisName); }
	public static bool GetButton(string buttonName) { return held.GetValueOrDefault(buttonName) != 0; }
	public static bool GetButtonDown(string buttonName) { return GetButton(buttonName) && previous.GetValueOrDefault(buttonName) == 0; }
	public static bool GetButtonUp(string buttonName) { return !GetButton(buttonName) && previous.GetValueOrDefault(buttonName) != 0; }
}
