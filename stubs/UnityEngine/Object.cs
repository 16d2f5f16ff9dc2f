// Stand-in for the Unity engine: Object, written from the scripts' calls.
namespace UnityEngine;

public class Object {
	public string name;
	internal bool destroyed;

	static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
	public static bool operator ==(Object a, Object b) { return !(Alive(a) || Alive(b)) || ReferenceEquals(a, b); }
	public static bool operator !=(Object a, Object b) { return !(a == b); }
	public static implicit operator bool(Object o) { return Alive(o); }

	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		GameObject source = original is Component c ? c.gameObject : (GameObject)original;
		GameObject clone = source.Clone();
		clone.transform.position = position;
		clone.transform.rotation = rotation;
		return original is Component ? clone.components[source.components.IndexOf((Component)original)] : clone;
	}

	/// <summary>
	/// Accepts only GameObjects and throws on a component, which Unity's Destroy would remove.
	/// </summary>
	public static void Destroy(Object obj) { Scene.doomed.Add((GameObject)obj); }
}
