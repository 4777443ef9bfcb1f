// A stand-in for the Unity engine: objects, game objects, components and scripts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { if (!ReferenceEquals(obj, null)) PlayerLoop.doomed.Add(obj); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.kept = true;
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The cast throws for anything but a GameObject; Unity also clones components.
			return PlayerLoop.Clone((GameObject)original, position, rotation);
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Instantiate((Object)original, position, rotation);
		}
		// As Unity's copy of serialized fields: the clone gets arrays of its own.
		internal Object Copy()
		{
			Object copy = (Object)MemberwiseClone();
			foreach (System.Reflection.FieldInfo f in GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance))
				if (f.GetValue(copy) is System.Array items) f.SetValue(copy, items.Clone());
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept, prefab;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
		}

		public static GameObject Find(string path)
		{
			bool root = path.StartsWith("/");
			string[] parts = path.TrimStart('/').Split('/');
			foreach (GameObject go in PlayerLoop.objects)
			{
				if (go.destroyed || go.name != parts[0] || (root && go.transform.parentT != null)) continue;
				Transform t = go.transform;
				for (int i = 1; i < parts.Length && t != null; i++) t = t.children.Find(c => !c.destroyed && c.gameObject.name == parts[i]);
				if (t != null) return t.gameObject;
			}
			return null;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			// Unlike Unity, which returns null, a missing built-in component is created and added
			// here; only scripts and abstract types give null.
			if (typeof(MonoBehaviour).IsAssignableFrom(type) || type.IsAbstract) return null;
			Component made = (Component)Activator.CreateInstance(type);
			made.gameObject = this;
			components.Add(made);
			return made;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponentInChildren(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			foreach (Transform child in transform.children)
			{
				Component found = child.gameObject.GetComponentInChildren(type);
				if (found != null) return found;
			}
			return null;
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Camera camera { get { return gameObject.camera; } }
		public Light light { get { return gameObject.light; } }
		public Renderer renderer { get { return gameObject.renderer; } }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
		public virtual void Awake() { }
		public virtual void Main() { }
		public virtual void Start() { }
		public virtual void FixedUpdate() { }
		public virtual void Update() { }
		public virtual void OnGUI() { }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal Vector3 euler;
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			set
			{
				parentT?.children.Remove(this);
				parentT = value;
				value?.children.Add(this);
			}
		}
		/// <summary>
		/// This offsets only by the parent's position; Unity's local position also undoes the
		/// parent's rotation and scale.
		/// </summary>
		public Vector3 localPosition
		{
			get { return parentT == null ? position : position - parentT.position; }
			set { position = parentT == null ? value : parentT.position + value; }
		}
		public Vector3 eulerAngles { get { return euler; } set { euler = value; } }
		public Quaternion rotation { get { return Quaternion.Euler(euler.x, euler.y, euler.z); } set { euler = value.eulerAngles; } }
		public Quaternion localRotation { set { rotation = value; } }
		/// <summary>
		/// Only the y angle is used; Unity's right follows the full rotation.
		/// </summary>
		public Vector3 right
		{
			get
			{
				float a = euler.y * Mathf.Deg2Rad;
				return new Vector3((float)Math.Cos(a), 0, -(float)Math.Sin(a));
			}
		}
		/// <summary>
		/// This only turns around y; Unity's LookAt also tilts toward the target.
		/// </summary>
		public void LookAt(Vector3 target)
		{
			Vector3 d = target - position;
			euler = new Vector3(euler.x, (float)(Math.Atan2(d.x, d.z) * Mathf.Rad2Deg), euler.z);
		}
		public void Rotate(float x, float y, float z) { euler = new Vector3(euler.x + x, euler.y + y, euler.z + z); }
		public void Rotate(Vector3 by) { Rotate(by.x, by.y, by.z); }
		/// <summary>
		/// This moves in world space; Unity's Translate with no Space argument moves along the
		/// object's own axes.
		/// </summary>
		public void Translate(Vector3 by) { position = position + by; }
	}
}
