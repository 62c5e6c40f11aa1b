// Stand-in for the Unity engine's objects: Object, GameObject, Component, Behaviour, MonoBehaviour and
// ScriptableObject. Written here from what the game's scripts call; the player loop is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// A destroyed object counts as false, as Unity's does.
		/// </summary>
		public static implicit operator bool (Object o) {
			return o is not null && o.alive;
		}

		internal virtual bool alive { get { return !destroyed; } }

		/// <summary>
		/// Unity destroys at the end of the frame and also removes a component passed to it; here a
		/// GameObject goes at once, with its children, and any other argument is ignored.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj is GameObject go && go) {
				go.transform.SetParent (null);
				go.Kill ();
				Engine.Forget ();
			}
		}

		public static void DontDestroyOnLoad (Object target) {
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			go.transform.root.gameObject.keep = true;
		}

		public static Object FindObjectOfType (Type type) {
			foreach (GameObject go in Engine.objects) {
				if (go.activeInHierarchy && go.GetComponent (type) is Component c) {
					return c;
				}
			}
			return null;
		}

		public static T FindObjectOfType<T> () where T : Object {
			return FindObjectOfType (typeof(T)) as T;
		}

		/// <summary>
		/// Clones the object with its components and children into the scene, then wakes it.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Unity appends "(Clone)" to the copy's name and also accepts a component as the
			// original; here the name is kept, and an original that is not a GameObject throws an
			// InvalidCastException.
			GameObject copy = ((GameObject)original).Clone (null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Awaken (copy);
			return copy;
		}

		public override string ToString () {
			return name;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		internal bool self = true;
		internal bool keep;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components [0]; } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Activation wakes the behaviours that have not woken yet; deactivation stops coroutines.
		/// </summary>
		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			self = value;
			if (!was && activeInHierarchy) {
				Engine.Awaken (this);
			} else if (was && !activeInHierarchy) {
				Engine.Forget ();
			}
		}

		public bool CompareTag (string tag) {
			return this.tag == tag;
		}

		public Component GetComponent (Type type) {
			return components.FirstOrDefault (c => type.IsInstanceOfType (c));
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () {
			return components.OfType<T> ().ToArray ();
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public void SendMessage (string methodName) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ()) {
				Engine.Call (b, methodName);
			}
		}

		public static GameObject Find (string name) {
			// Unity's Find also follows a path with '/' separators; this stub compares the whole
			// name only.
			return Engine.objects.FirstOrDefault (go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag) {
			return Engine.objects.FirstOrDefault (go => go.tag == tag && go.activeInHierarchy);
		}

		internal GameObject Clone (Transform parent) {
			GameObject copy = new GameObject (name) { tag = tag, layer = layer, self = self };
			Transform t = transform;
			copy.transform.SetParent (parent, false);
			copy.transform.localPosition = t.localPosition;
			copy.transform.localRotation = t.localRotation;
			copy.transform.localScale = t.localScale;
			foreach (Component c in components.Skip (1)) {
				Component k = c.Copy ();
				k.gameObject = copy;
				copy.components.Add (k);
			}
			for (int i = 0; i < t.childCount; i++) {
				t.GetChild (i).gameObject.Clone (copy.transform);
			}
			return copy;
		}

		/// <summary>
		/// Destroys this object and its children; behaviours that woke get OnDestroy.
		/// </summary>
		internal void Kill () {
			destroyed = true;
			Engine.objects.Remove (this);
			foreach (Transform child in transform.children.ToArray ()) {
				child.gameObject.Kill ();
			}
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ()) {
				if (b.awoken) {
					Engine.Call (b, "OnDestroy");
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool alive { get { return gameObject; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		internal Component Copy () {
			return (Component)MemberwiseClone ();
		}
	}

	public class Behaviour : Component {
		/// <summary>
		/// Unity calls OnEnable and OnDisable when enabled changes; this field calls nothing.
		/// </summary>
		public bool enabled = true;
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	/// <summary>
	/// Its messages (Awake, Start, Update, OnTriggerEnter ...) are found by name, as Unity does.
	/// </summary>
	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add ((this, methodName, Engine.now + time));
		}

		public Coroutine StartCoroutine (IEnumerator routine) {
			return Engine.Run (this, routine, null);
		}

		public Coroutine StartCoroutine (string methodName) {
			var method = GetType ().GetMethod (methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			return Engine.Run (this, (IEnumerator)method.Invoke (this, null), methodName);
		}

		public void StopCoroutine (string methodName) {
			foreach (Coroutine co in Engine.coroutines.Where (co => co.owner == this && co.name == methodName).ToArray ()) {
				Engine.Stop (co);
			}
		}
	}

	public class ScriptableObject : Object {
		public static T CreateInstance<T> () where T : ScriptableObject, new() {
			return new T ();
		}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class CreateAssetMenuAttribute : Attribute {
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal object wait;
		internal double until;
		internal int frame;
		internal bool dead;
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
