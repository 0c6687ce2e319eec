// Stand-in for the Unity engine, which can't be had here: its objects and components, with the
// members the game's scripts call. Engine.cs beside this file runs them frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => this == other as Object;
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// Unity's Instantiate copies the whole hierarchy and remaps references inside it. Here
		/// only the object's own components are copied member by member, and the copy's Transform
		/// has no parent and no children.
		/// </summary>
		public static GameObject Instantiate(GameObject original) => original.Clone();

		public static T[] FindObjectsOfType<T>() where T : Component =>
			Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal bool awoken, started;

		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal virtual Component Copy() {
			Component copy = (Component)MemberwiseClone();
			copy.awoken = copy.started = false;
			return copy;
		}

		// Calls a message such as Awake or Start by name, private too; like Unity, an exception in
		// it is logged and the frame goes on.
		internal object Call(string method) {
			try {
				return GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(this, null);
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
				return null;
			}
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		bool active = true;
		readonly List<Component> components = new List<Component>();

		// A RectTransform among the types takes the place of the plain Transform, as on a UI object.
		public GameObject(string name, params Type[] components) {
			this.name = name;
			Engine.objects.Add(this);
			Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
			foreach (Type type in components.Where(t => t != typeof(RectTransform)))
				AddComponent(type);
		}

		public Transform transform => (Transform)components[0];
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) {
			active = value;
			Engine.Wake(this);
		}

		public Component AddComponent(Type type) {
			Component component = Attach((Component)Activator.CreateInstance(type));
			Engine.Wake(this);
			return component;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

		Component Attach(Component component) {
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		internal GameObject Clone() {
			GameObject copy = new GameObject(name + "(Clone)") { tag = tag, active = active };
			copy.components.Clear();
			foreach (Component component in components)
				copy.Attach(component.Copy());
			Engine.Wake(copy);
			return copy;
		}

		internal void Destroy() {
			destroyed = true;
			components.ForEach(c => c.destroyed = true);
		}

		internal Component[] Unwoken() => components.Where(c => !c.awoken).ToArray();
	}

	public class Transform : Component {
		Transform up;
		internal List<Transform> children = new List<Transform>();
		public Vector3 position, localScale = Vector3.one;

		public Transform parent { get => up; set => SetParent(value); }

		public void SetParent(Transform parent) {
			up?.children.Remove(this);
			up = parent;
			parent?.children.Add(this);
			Engine.Wake(gameObject);
		}

		public void SetSiblingIndex(int index) {
			if (up == null)
				return;
			up.children.Remove(this);
			up.children.Insert(Math.Min(index, up.children.Count), this);
		}

		internal override Component Copy() {
			Transform copy = (Transform)base.Copy();
			copy.up = null;
			copy.children = new List<Transform>();
			return copy;
		}
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
	}

	public record struct Vector2(float x, float y);

	/// <summary>
	/// Equality here is exact, field by field, unlike Unity's Vector3 ==, which treats vectors as
	/// equal when they are very close.
	/// </summary>
	public record struct Vector3(float x, float y, float z) {
		public static readonly Vector3 one = new Vector3(1, 1, 1);
	}

	public class AudioClip : Object {
	}

	// Sounds are not played: each one prints a line.
	public class AudioSource : Behaviour {
		public bool mute;
		public void Play() => Debug.Log("play " + gameObject.name);
		public void PlayOneShot(AudioClip clip) => Debug.Log(clip == null ? "PlayOneShot was called with a null AudioClip." : "play " + clip.name);
	}

	public class Camera : Behaviour {
	}

	public class Animator : Behaviour {
	}

	/// <summary>
	/// Only Escape exists here, while Unity's KeyCode names every key. Any other key name in a
	/// "key" line fails to parse.
	/// </summary>
	public enum KeyCode { Escape }
}

namespace UnityEngine.UI {
	public class Image : Behaviour {
		// Would size the RectTransform to the sprite; the placeholder images have none.
		public void SetNativeSize() {
		}
	}

	public class Text : Behaviour {
		public string text;
	}
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
	}
}
