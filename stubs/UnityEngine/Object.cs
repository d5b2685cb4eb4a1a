// Plain stand-in for the Unity engine (not Unity's code): objects, components, transforms and behaviours,
// written from what the game's scripts call. Life cycle and messages are run by Player (Host.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// A destroyed object compares equal to null and converts to false through the destroyed flag
	/// that Player sets, as Unity's objects do. A GameObject made with a builder is only a prefab:
	/// it has no transform, it is not in Player.all, and Instantiate runs the builder for each
	/// copy. SetActive, AddComponent and SendMessage hand the life-cycle calls and message delivery
	/// to Player.
	/// </summary>
	public class Object
	{
		string objectName;
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Alive (Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return Alive(o); }
		public override bool Equals (object o) { return base.Equals(o); }
		public override int GetHashCode () { return base.GetHashCode(); }

		public static Object Instantiate (Object original) { return Player.Instantiate(original); }
		public static void Destroy (Object o) { Destroy(o, 0); }
		public static void Destroy (Object o, float t) { if (o) Player.destroys.Add((o, Player.now + t)); }
		public static Object FindObjectOfType (Type type)
		{
			return Player.Active().SelectMany(g => g.components).FirstOrDefault(c => type.IsInstanceOfType(c));
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool self = true;
		internal string tag = "Untagged";
		internal Func<GameObject> prefab;
		Transform t;

		internal GameObject (string name, bool ui = false)
		{
			this.name = name;
			t = ui ? new RectTransform() : new Transform();
			Attach(t);
			Player.all.Add(this);
		}
		internal GameObject (string name, Func<GameObject> build) { this.name = name; prefab = build; }

		void Attach (Component c) { c.go = this; components.Add(c); }
		public Transform transform { get { return t; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && (t.parent == null || t.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } }

		public void SetActive (bool value)
		{
			bool before = activeInHierarchy;
			self = value;
			if (before != activeInHierarchy)
			{
				if (value) Player.Activated(this);
				else Player.Deactivated(this);
			}
		}

		public Component GetComponent (Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T> () { return (T)(object)GetComponent(typeof(T)); }
		public T GetComponentInChildren<T> ()
		{
			return (T)(object)Player.Subtree(this, true).SelectMany(g => g.components).FirstOrDefault(c => c is T);
		}
		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T();
			Attach(c);
			if (c is MonoBehaviour mb && activeInHierarchy) Player.Wake(mb);
			return c;
		}

		public void SendMessage (string methodName) { Player.Send(this, methodName, null, false); }
		public void SendMessage (string methodName, object value) { Player.Send(this, methodName, value, true); }
		public static GameObject Find (string name) { return Player.Active().FirstOrDefault(g => g.name == name); }
		public static GameObject FindGameObjectWithTag (string tag) { return Player.Active().FirstOrDefault(g => g.tag == tag); }
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public Component GetComponent (Type type) { return go.GetComponent(type); }
		public T GetComponent<T> () { return go.GetComponent<T>(); }
		public Component GetComponentInParent (Type type)
		{
			for (Transform x = transform; x != null; x = x.parent)
				if (x.go.GetComponent(type) != null) return x.go.GetComponent(type);
			return null;
		}
		public Component[] GetComponentsInChildren (Type type)
		{
			return Player.Subtree(go, true).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
		}
		public void SendMessage (string methodName) { go.SendMessage(methodName); }
		public void SendMessage (string methodName, object value) { go.SendMessage(methodName, value); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Vector3 position
		{
			// Only the parent's position is added here, unlike Unity, where the parent's rotation
			// and scale (including localScale) also move a child's world position.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Transform parent
		{
			get { return parentTransform; }
			internal set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public Transform GetChild (int index) { return children[index]; }
		public Transform FindChild (string name) { return children.FirstOrDefault(c => c.name == name); }
	}

	public class RectTransform : Transform
	{
		public enum Edge { Left }
		public Vector2 sizeDelta { get; set; }
		public Vector2 anchorMin { get; set; }

		public void GetWorldCorners (Vector3[] corners)
		{
			// Corners come from position and half of sizeDelta alone, unlike Unity, which also
			// takes the pivot, anchors, rotation and scale into account.
			Vector3 p = position;
			float w = sizeDelta.x / 2, h = sizeDelta.y / 2;
			corners[0] = new Vector3(p.x - w, p.y - h, p.z);
			corners[1] = new Vector3(p.x - w, p.y + h, p.z);
			corners[2] = new Vector3(p.x + w, p.y + h, p.z);
			corners[3] = new Vector3(p.x + w, p.y - h, p.z);
		}

		public void SetInsetAndSizeFromParentEdge (Edge edge, float inset, float size)
		{
			float parentWidth = parent is RectTransform r ? r.sizeDelta.x : 0;
			localPosition = new Vector3(-parentWidth / 2 + inset + size / 2, localPosition.y, localPosition.z);
			sizeDelta = new Vector2(size, sizeDelta.y);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine) { Player.StartRoutine(this, routine, null); }
		public void StartCoroutine (string methodName) { Player.StartRoutine(this, (IEnumerator)Player.Method(GetType(), methodName, 0).Invoke(this, null), methodName); }
		public void StopCoroutine (string methodName) { Player.routines.RemoveAll(r => r.owner == this && r.name == methodName); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) { StartCoroutine(Repeat(methodName, time, repeatRate)); }

		IEnumerator Repeat (string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true)
			{
				Player.Call(this, methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}
	}
}
