// Stand-in for the Unity engine: GameObject, written from the scripts' calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class GameObject : Object {
	public string tag = "Untagged";
	public int layer;
	/// <summary>
	/// Unity has no such field; objects whose root sets it stay out of Scene.Live, so updates,
	/// physics and finds skip them.
	/// </summary>
	public bool prefab;
	internal List<Component> components = new List<Component>();

	public GameObject(string name = "GameObject") {
		this.name = name;
		AddComponent<Transform>();
		Scene.objects.Add(this);
	}

	public Transform transform { get { return (Transform)components[0]; } }
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	public GUIText guiText { get { return GetComponent<GUIText>(); } }
	internal bool inScene { get { return !destroyed && !transform.root.gameObject.prefab; } }

	public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }

	Component Add(Component c) {
		c.gameObject = this;
		components.Add(c);
		return c;
	}

	public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
	public T GetComponentInChildren<T>() where T : Component { return Tree().SelectMany(o => o.components).OfType<T>().FirstOrDefault(); }
	public bool CompareTag(string tag) { return this.tag == tag; }

	public void BroadcastMessage(string methodName, object value, SendMessageOptions options) {
		foreach (GameObject o in Tree())
			o.SendMessage(methodName, value);
	}

	internal void SendMessage(string methodName, object value) {
		foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
			Scene.Call(b, methodName, value);
	}

	internal List<GameObject> Tree() {
		List<GameObject> all = new List<GameObject> { this };
		foreach (Transform child in transform.children)
			all.AddRange(child.gameObject.Tree());
		return all;
	}

	internal GameObject Clone() {
		GameObject copy = new GameObject(name) { tag = tag, layer = layer };
		foreach (Component c in components) {
			Component n = c is Transform ? copy.transform : copy.Add((Component)Activator.CreateInstance(c.GetType()));
			// References into the source hierarchy are copied as they are, while Unity's
			// Instantiate remaps them to the clones.
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				f.SetValue(n, f.GetValue(c));
		}
		foreach (Transform child in transform.children)
			child.gameObject.Clone().transform.Attach(copy.transform);
		return copy;
	}

	public static GameObject Find(string name) { return Scene.Live().FirstOrDefault(o => o.name == name); }
	public static GameObject[] FindGameObjectsWithTag(string tag) { return Scene.Live().Where(o => o.tag == tag).ToArray(); }
	public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

	public static GameObject CreatePrimitive(PrimitiveType type) {
		GameObject primitive = new GameObject(type.ToString());
		primitive.AddComponent<Collider>();
		primitive.AddComponent<Renderer>();
		return primitive;
	}
}
