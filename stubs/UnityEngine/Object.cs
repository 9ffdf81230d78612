// Stand-in for the Unity engine's object model: Object, GameObject and the components that the
// game's scripts use. Unity can't be had here; this holds only the members that the scripts call,
// with no rendering, physics or audio behind them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Each GameObject joins Engine.live when built and owns components that point back at it;
	/// destroyed objects test as null through Alive, and Instantiate maps each original object to a
	/// fresh one, then copies public fields through that map.
	/// </summary>
	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }
		internal virtual bool Alive { get { return !destroyed; } }

		// A destroyed object compares equal to null and is false as a bool, as in Unity.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || !a.Alive, bNull = (object)b == null || !b.Alive;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object other) { return this == other as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Copies the whole hierarchy; references inside it point at the copy's counterparts.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			// Only a GameObject can be copied in this stub, and the rotation is ignored; Unity
			// also clones a component with its object and applies the rotation.
			GameObject copy = CopyTree((GameObject)original, null, map);
			foreach (var pair in map)
				if (pair.Key is Component from)
					foreach (FieldInfo field in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
						field.SetValue(pair.Value, Remap(field.GetValue(from), map));
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			return copy;
		}

		static GameObject CopyTree(GameObject from, Transform parent, Dictionary<object, object> map) {
			var to = new GameObject(from.name) { tag = from.tag };
			to.activeSelfValue = from.activeSelfValue;
			map[from] = to;
			map[from.transform] = to.transform;
			foreach (Component c in from.components.Where(c => !(c is Transform)))
				map[c] = to.Attach((Component)Activator.CreateInstance(c.GetType()));
			if (parent != null) {
				to.transform.parentTransform = parent;
				parent.children.Add(to.transform);
			}
			foreach (Transform child in from.transform.children)
				CopyTree(child.gameObject, to.transform, map);
			return to;
		}

		static object Remap(object value, Dictionary<object, object> map) {
			if (value is Array array) {
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value != null && map.TryGetValue(value, out object mapped) ? mapped : value;
		}

		public static void Destroy(Object obj) {
			if (obj) Engine.toDestroy.Add((GameObject)obj);
		}

		public static void DestroyImmediate(Object obj) {
			if (obj) Engine.DestroyNow((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).kept = true;
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool kept;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = Attach(new Transform());
			Engine.live.Add(this);
		}

		internal T Attach<T>(T component) where T : Component {
			component.owner = this;
			components.Add(component);
			return component;
		}

		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy {
			get { return activeSelfValue && (transform.parentTransform == null || transform.parentTransform.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value) { activeSelfValue = value; }

		public T AddComponent<T>() where T : Component, new() { return Attach(new T()); }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T GetComponentInChildren<T>() {
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				if (found == null) found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		public static GameObject Find(string name) {
			return Engine.live.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			// A tag that is not defined gives an empty array here, where Unity throws.
			return Engine.live.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		internal override bool Alive { get { return owner != null; } }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		// Runs to the first yield now, then one step each frame after the Updates.
		public void StartCoroutine(IEnumerator routine) {
			// Whatever a step yields, the next step runs one frame later in this stub; Unity waits
			// on a yielded instruction such as WaitForSeconds.
			if (routine.MoveNext()) Engine.coroutines.Add((this, routine));
		}
	}

	// World position is the parent's position plus localPosition; no rotation or scale applies.
	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Vector3 eulerAngles;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public void Translate(Vector3 translation) { localPosition = localPosition + translation; }
		public void Rotate(Vector3 angles) { eulerAngles = eulerAngles + angles; }
	}

	public class Camera : Behaviour {
		public static Camera main {
			get {
				return Engine.live.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
					.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
			}
		}
	}

	// No audio device here: a one-shot is written to the console.
	public class AudioSource : Behaviour {
		public float volume = 1f;
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip.name); }
	}

	public class AudioClip : Object {
	}

	public class Material : Object {
		internal Dictionary<string, object> properties = new Dictionary<string, object>();
		public void SetColor(string property, Color color) { properties[property] = color; }
		public void SetTextureOffset(string property, Vector2 offset) { properties[property] = offset; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class HideInInspector : Attribute {
	}
}
