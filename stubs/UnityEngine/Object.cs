// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour.
// Lifecycle as engine-behaviour.md says: Awake/OnEnable held back on inactive objects, OnDisable and
// stopped coroutines on deactivation, destroys at the end of the frame, destroyed objects equal null.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public string name {
			get { return this is Component c && (object)c.gameObject != null ? c.gameObject.name : objectName; }
			set { if (this is Component c) c.gameObject.name = value; else objectName = value; }
		}

		public static bool operator == (Object x, Object y)
		{
			bool xNull = !x, yNull = !y;
			return xNull || yNull ? xNull && yNull : ReferenceEquals (x, y);
		}

		public static bool operator != (Object x, Object y) { return !(x == y); }

		public static implicit operator bool (Object exists) { return (object)exists != null && !exists.destroyed; }

		public override bool Equals (object other) { return other is Object o ? this == o : other == null && !this; }

		public override int GetHashCode () { return base.GetHashCode (); }

		/// <summary>
		/// Gives the bare name, while Unity's ToString adds the type in parentheses, as in "Player
		/// (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString () { return name; }

		public static void Destroy (Object obj) { Destroy (obj, 0); }

		public static void Destroy (Object obj, float t)
		{
			if (obj)
				Engine.destroys.Add ((obj, Engine.time + t));
		}

		/// <summary>
		/// A new scene object with copies of the original's components (field values included) and
		/// children. It is built inactive, so every Awake sees the copied values.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// The original is cast to GameObject, so passing a component throws
			// InvalidCastException here, while Unity clones that component's whole game object and
			// returns the clone's matching component.
			GameObject copy = Engine.Clone ((GameObject)original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.SetActive (((GameObject)original).activeSelf);
			return copy;
		}

		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject go in Engine.Objects ())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray ())
						if (type.IsInstanceOfType (c))
							return c;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelf = true;
		internal bool inScene;

		public GameObject (string name) : this (name, true) { }

		internal GameObject (string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			components.Add (new Transform { gameObject = this });
			if (inScene)
				Engine.scene.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy {
			get { return inScene && !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T> () where T : Component
		{
			if (typeof(T) == typeof(TextMesh) && GetComponent<MeshRenderer> () == null)
				AddComponent<MeshRenderer> ();
			T component = (T)Activator.CreateInstance (typeof(T), true);
			component.gameObject = this;
			components.Add (component);
			if (activeInHierarchy)
				Engine.Activate (component);
			return component;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed)
					return t;
			return default(T);
		}

		public void SetActive (bool value)
		{
			if (activeSelf == value)
				return;
			bool was = activeInHierarchy;
			if (!value && was)
				Engine.Deactivate (this);
			activeSelf = value;
			if (value && activeInHierarchy)
				Engine.Activate (this);
		}

		public static GameObject Find (string name)
		{
			// Matches whole names only, while Unity's GameObject.Find also reads '/' as a path
			// through the hierarchy; here such a path finds only an object whose name is that
			// exact string.
			foreach (GameObject go in Engine.scene)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
					Engine.Send (mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		/// <summary>
		/// Runs the routine at once up to its first yield; as in Unity, an inactive object starts none.
		/// </summary>
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy) {
				Debug.Log ("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add (c);
			Engine.Advance (c);
			return c;
		}

		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add ((this, methodName, Engine.time + time));
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal int wakeFrame;
		internal double wakeTime;
		internal Coroutine waitFor;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}
