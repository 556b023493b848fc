// Stand-in for the Unity engine, which can't run here: only what the game's scripts, the example host
// and the tests call. There is no scene, renderer or sound device: objects live in memory, UI elements
// keep their values and an AudioSource remembers the last clip it played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		static readonly List<Object> all = new List<Object> ();

		public Object () {
			all.Add (this);
		}
		public static T[] FindObjectsOfType<T> () where T : Object {
			return all.OfType<T> ().ToArray ();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
		}
		public void SetActive (bool value) {
			activeSelf = value;
		}
		public bool CompareTag (string value) {
			return tag == value;
		}
		// As the engine does, calls the new component's Awake when it has one.
		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			component.receive ("Awake", null);
			return component;
		}
		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}
		// Calls the named method, public or not, on each component that has it: the way the host calls
		// Start, OnApplicationQuit and the trigger messages.
		public void SendMessage (string method, object value = null) {
			foreach (Component component in components.ToArray ()) {
				component.receive (method, value == null ? null : new [] { value });
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		internal void receive (string method, object[] arguments) {
			MethodInfo info = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null) {
				info.Invoke (this, arguments);
			}
		}
	}

	public class MonoBehaviour : Component {}

	public class Collider2D : Component {}

	public class AudioSource : Component {
		public AudioClip lastPlayed;

		public void PlayOneShot (AudioClip clip) {
			lastPlayed = clip;
		}
	}

	public class Sprite : Object {}

	public class AudioClip : Object {}

	public class TextAsset : Object {
		public string text;
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1f) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute {}

	public static class Resources {
		// Reads Resources/<path>.txt beside the build: text assets are all the game loads.
		public static T Load<T> (string path) where T : Object {
			return new TextAsset { text = File.ReadAllText (Path.Combine (AppContext.BaseDirectory, "Resources", path + ".txt")) } as T;
		}
	}
}

namespace UnityEngine.UI {

	public class Text : MonoBehaviour {
		public string text = "";
	}

	public class Image : MonoBehaviour {
		public float fillAmount = 1f;
		public Sprite sprite;
		public Color color;
	}
}
