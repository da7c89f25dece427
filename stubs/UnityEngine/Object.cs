// A plain stand-in for the Unity engine: objects, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class Object {

	public string name;

	/// <summary>
	/// Only the original's own components are copied, shallowly; Unity's Instantiate also copies
	/// the child objects under it.
	/// </summary>
	public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
		var clone = new GameObject (original.name + "(Clone)") { tag = original.tag };
		foreach (var c in original.components) {
			if (c is not Transform) clone.Add ((Component)c.MemberwiseClone ());
		}
		clone.transform.position = position;
		clone.transform.rotation = rotation;
		Engine.Wake ();
		return clone;
	}

	/// <summary>
	/// The object and its children leave the scene at once, whereas Unity's Destroy takes effect at
	/// the end of the frame.
	/// </summary>
	public static void Destroy (GameObject obj) => Engine.objects.RemoveAll (o => o.Within (obj));
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
}

public class MonoBehaviour : Component {
	public void StartCoroutine (IEnumerator routine) => Engine.Run (this, routine);
}

public class GameObject : Object {

	public string tag = "Untagged";
	public bool activeSelf = true;
	public Transform transform;
	internal List<Component> components = new ();

	public GameObject (string name) {
		this.name = name;
		transform = AddComponent<Transform> ();
		Engine.objects.Add (this);
	}

	public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

	internal bool Within (GameObject other) => this == other || transform.parent != null && transform.parent.gameObject.Within (other);

	public T AddComponent<T> () where T : Component, new () => (T)Add (new T ());

	internal Component Add (Component c) {
		c.gameObject = this;
		components.Add (c);
		return c;
	}

	public T GetComponent<T> () {
		foreach (var c in components) {
			if (c is T found) return found;
		}
		return default;
	}

	public void SetActive (bool value) {
		activeSelf = value;
		Engine.Wake ();
	}
}

// Position and turn about z (degrees) relative to the parent.
public class Transform : Component {

	public Transform parent;
	Vector3 local;
	float angle;

	float Angle => angle + (parent == null ? 0 : parent.Angle);

	public Vector3 position {
		get => parent == null ? local : parent.position + Turn (local, parent.Angle);
		set => local = parent == null ? value : Turn (value - parent.position, -parent.Angle);
	}

	public Quaternion rotation {
		get => new () { z = (float)Math.Sin (Angle * Math.PI / 360), w = (float)Math.Cos (Angle * Math.PI / 360) };
		set => angle += (float)(Math.Atan2 (value.z, value.w) * 360 / Math.PI) - Angle;
	}

	public Vector3 eulerAngles => new (0, 0, (Angle % 360 + 360) % 360);

	public void Translate (Vector3 translation) => position += Turn (translation, Angle);

	public void Rotate (Vector3 eulers) => angle += eulers.z;

	static Vector3 Turn (Vector3 v, float degrees) {
		float c = (float)Math.Cos (degrees * Math.PI / 180), s = (float)Math.Sin (degrees * Math.PI / 180);
		return new (v.x * c - v.y * s, v.x * s + v.y * c, v.z);
	}
}
