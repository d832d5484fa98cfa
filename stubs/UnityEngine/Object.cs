// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// coroutines): only the members the game's scripts call. UnityStandIn.Host runs the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityStandIn;

namespace UnityEngine {
	public class Object {
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// This stub removes the object at once, while Unity only marks it and destroys it after
		/// the current frame's updates.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj is GameObject)
				((GameObject)obj).Remove ();
			else if (obj is Component)
				((Component)obj).Remove ();
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;
		internal bool destroyed;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public Animation animation { get { return GetComponent<Animation> (); } }

		public void SetActive (bool value) {
			active = value;
			if (activeInHierarchy)
				Host.Activated (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			Host.Added (component);
			return component;
		}

		public T GetComponent<T> () {
			foreach (Component component in components)
				if (component is T)
					return (T)(object)component;
			return default (T);
		}

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Host.objects.FindAll (o => o.tag == tag && o.activeInHierarchy).ToArray ();
		}

		internal void Remove () {
			destroyed = true;
			Host.objects.Remove (this);
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.Remove ();
			transform.parent = null;
			foreach (Component component in components.ToArray ())
				Host.Removed (component);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		internal void Remove () {
			gameObject.components.Remove (this);
			Host.Removed (this);
		}
	}

	public class Behaviour : Component {
		/// <summary>
		/// Setting enabled only stores the flag here, while Unity also calls OnEnable or OnDisable
		/// on the behaviour.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started, removed;
		internal Action update, fixedUpdate, lateUpdate;

		public void Invoke (string methodName, float time) {
			Host.invokes.Add (new Host.Call { owner = this, method = methodName, due = Time.time + time });
		}

		public void CancelInvoke (string methodName) {
			Host.invokes.RemoveAll (c => c.owner == this && c.method == methodName);
		}

		public Coroutine StartCoroutine (string methodName) {
			return StartCoroutine (methodName, null);
		}

		public Coroutine StartCoroutine (string methodName, object value) {
			MethodInfo method = Host.Method (GetType (), methodName);
			object[] args = method.GetParameters ().Length == 1 ? new object[] { value } : null;
			Coroutine routine = new Coroutine { owner = this, name = methodName, steps = (IEnumerator)Host.Call.Run (method, this, args) };
			Host.coroutines.Add (routine);
			routine.Step ();
			return routine;
		}

		public void StopCoroutine (string methodName) {
			foreach (Coroutine routine in Host.coroutines)
				if (routine.owner == this && routine.name == methodName)
					routine.stopped = true;
			Host.coroutines.RemoveAll (c => c.stopped);
		}

		public static void print (object message) {
			Console.Error.WriteLine (message);
		}
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator steps;
		internal bool stopped;
		internal float due;
		internal int dueFrame;

		internal void Step () {
			if (!steps.MoveNext ()) {
				stopped = true;
				return;
			}
			WaitForSeconds wait = steps.Current as WaitForSeconds;
			due = wait == null ? 0 : Time.time + wait.seconds;
			dueFrame = Host.frameCount + 1;
		}
	}
}
