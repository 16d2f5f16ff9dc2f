// Stand-in for the Unity engine: Component and MonoBehaviour, written from the scripts' calls.
using System;
using System.Collections;

namespace UnityEngine;

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
	public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	public GUIText guiText { get { return gameObject.guiText; } }
	public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
	public void BroadcastMessage(string methodName, object value, SendMessageOptions options) {
		gameObject.BroadcastMessage(methodName, value, options);
	}
}

public class MonoBehaviour : Component {
	internal bool started;
	public void StartCoroutine(IEnumerator routine) { Scene.Run(this, routine); }
	public static void print(object message) { Console.WriteLine(message); }
}

public class Camera : Component {
	public static Camera main {
		get {
			foreach (GameObject o in Scene.Live())
				if (o.tag == "MainCamera" && o.GetComponent<Camera>() != null)
					return o.GetComponent<Camera>();
			return null;
		}
	}
}

public class GUIText : Component {
	public string text = "";
	public Color color = Color.white;
}

public class Renderer : Component {
	public Material material;
}

/// <summary>
/// A struct here, unlike Unity's Material class, so a copy keeps its own color.
/// </summary>
public struct Material {
	public Color color;
}

public class ParticleSystem : Component {
	public float duration = 1;
}

public class RangeAttribute : Attribute {
	/// <summary>
	/// Drops both bounds, which Unity keeps as min and max.
	/// </summary>
	public RangeAttribute(float min, float max) { }
}

public enum SendMessageOptions { DontRequireReceiver }
public enum PrimitiveType { Cube }
