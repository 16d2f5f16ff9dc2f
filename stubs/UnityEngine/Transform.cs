// Stand-in for the Unity engine: Transform, written from the scripts' calls.
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component {
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;
	public Vector3 localScale = Vector3.one;
	Transform parentTransform;
	internal List<Transform> children = new List<Transform>();

	public Vector3 position {
		// Parent scale is left out, whereas Unity also scales localPosition by the parent's scale.
		get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
		set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
	}

	public Quaternion rotation {
		get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
		set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
	}

	public Transform parent {
		get { return parentTransform; }
		set {
			Vector3 p = position;
			Quaternion r = rotation;
			Attach(value);
			position = p;
			rotation = r;
		}
	}

	internal void Attach(Transform newParent) {
		parentTransform?.children.Remove(this);
		parentTransform = newParent;
		newParent?.children.Add(this);
	}

	public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
	public int childCount { get { return children.Count; } }
	public Vector3 forward { get { return rotation * Vector3.forward; } }
	public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
	public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }
}
