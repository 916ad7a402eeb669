// Stand-in for the Unity engine: objects, game objects, components, scripts and transforms.
// Only what the game scripts call; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;
		static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();

		public virtual string name { get { return objectName; } set { objectName = value; } }
		static bool Alive(Object o) { return (object)o != null && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Alive(a) ? (object)a == (object)b : !Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		internal Object Copy() { return (Object)MemberwiseClone(); }

		// The clone of the whole hierarchy; references inside it point to their clones, arrays are copied,
		// meshes and materials are the clone's own.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = source.Clone(map, null);
			foreach (Object o in map.Values)
				if (o is Component && !(o is Transform)) Remap(o, map);
			copy.transform.position = position;
			// The rotation argument is never used here; the clone's local angles are reset to
			// zero. Unity instead gives the clone the rotation that was passed in.
			copy.transform.localEulerAngles = Vector3.zero;
			Engine.Wake(copy);
			return map[original];
		}

		static void Remap(Object o, Dictionary<Object, Object> map) {
			for (Type t = o.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue(o);
					if (v is Array) {
						Array a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++) a.SetValue(Map(a.GetValue(i), map), i);
						v = a;
					}
					f.SetValue(o, Map(v, map));
				}
		}

		static object Map(object v, Dictionary<Object, Object> map) {
			Object m;
			if (v is Mesh || v is Material) return ((Object)v).Copy();
			return v is Object && map.TryGetValue((Object)v, out m) ? m : v;
		}

		public static void Destroy(Object o) { Destroy(o, 0); }
		public static void Destroy(Object o, float t) { if (o) destroys.Add(new KeyValuePair<Object, float>(o, t)); }
		public static void DestroyObject(Object o) { Destroy(o); }

		internal static void RunDestroys(float dt) {
			List<KeyValuePair<Object, float>> due = destroys;
			destroys = new List<KeyValuePair<Object, float>>();
			foreach (KeyValuePair<Object, float> d in due) {
				if (d.Value > 0) destroys.Add(new KeyValuePair<Object, float>(d.Key, d.Value - dt));
				else Kill(d.Key);
			}
		}

		internal static void Kill(Object o) {
			if (!o) return;
			GameObject go = o as GameObject;
			if (o is Transform) go = ((Transform)o).gameObject;
			if (go == null) {
				o.destroyed = true;
				((Component)o).gameObject.components.Remove((Component)o);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
			if (go.transform.parent) go.transform.parent.children.Remove(go.transform);
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			GameObject.all.Remove(go);
		}

		internal static void ClearAll() {
			foreach (GameObject go in GameObject.all) {
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			GameObject.all.Clear();
			destroys.Clear();
		}
	}

	public class GameObject : Object {
		public static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			all.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) {
			activeSelf = value;
			if (!Application.loading) Engine.Wake(this);
		}

		public static GameObject Find(string name) { return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (!Application.loading) Engine.Wake(this);
			return c;
		}
		public Component AddComponent(string type) { return AddComponent(Engine.FindType(type)); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		/// <summary>
		/// This stub collects matching components from every child, whether active or not. Unity's
		/// GetComponentsInChildren(Type) leaves out inactive children unless asked to include them.
		/// </summary>
		public Component[] GetComponentsInChildren(Type type) {
			List<Component> found = new List<Component>(components.Where(c => type.IsInstanceOfType(c)));
			foreach (Transform child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren(type));
			return found.ToArray();
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ConstantForce constantForce { get { return GetComponent<ConstantForce>(); } }

		internal GameObject Clone(Dictionary<Object, Object> map, Transform parent) {
			GameObject go = new GameObject(parent ? name : name + "(Clone)");
			go.tag = tag;
			go.layer = layer;
			// The top clone is always made active here. In Unity, the clone keeps the original's
			// active state, so an inactive original gives an inactive clone.
			go.activeSelf = parent ? activeSelf : true;
			map[this] = go;
			map[transform] = go.transform;
			go.transform.localPosition = transform.localPosition;
			go.transform.localEulerAngles = transform.localEulerAngles;
			go.transform.localScale = transform.localScale;
			if (parent) {
				go.transform.parentTransform = parent;
				parent.children.Add(go.transform);
			}
			foreach (Component c in components)
				if (!(c is Transform)) {
					Component k = (Component)c.Copy();
					k.gameObject = go;
					k.awoken = false;
					k.started = false;
					go.components.Add(k);
					map[c] = k;
				}
			foreach (Transform child in transform.children) child.gameObject.Clone(map, go.transform);
			return go;
		}
	}

	public class Component : Object {
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public ConstantForce constantForce { get { return gameObject.constantForce; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		bool isEnabled = true;
		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				if (awoken && gameObject.activeInHierarchy) Engine.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public static void print(object message) { Console.WriteLine(message); }
		public void StartCoroutine(IEnumerator routine) { Engine.Run(this, routine); }
		public void Invoke(string method, float time) { StartCoroutine(Later(method, time)); }
		IEnumerator Later(string method, float time) {
			yield return new WaitForSeconds(time);
			Engine.Send(this, method);
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Children follow their parent's position and z rotation; x/y rotation and scale move nothing.
	public class Transform : Component {
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Vector3 euler;

		public Vector3 localEulerAngles {
			get { return euler; }
			set { euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}
		static float Wrap(float a) { return (a % 360 + 360) % 360; }
		float angle { get { return (parentTransform ? parentTransform.angle : 0) + euler.z; } }

		public Vector3 position {
			get { return parentTransform ? parentTransform.position + Vector3.Turn(localPosition, parentTransform.angle) : localPosition; }
			set { localPosition = parentTransform ? Vector3.Turn(value - parentTransform.position, -parentTransform.angle) : value; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				float a = angle;
				if (parentTransform) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value) value.children.Add(this);
				euler.z = Wrap(a - (value ? value.angle : 0));
				position = p;
			}
		}

		public int childCount { get { return children.Count; } }
		public void DetachChildren() { foreach (Transform child in children.ToArray()) child.parent = null; }
		public void Translate(Vector3 v) { position = position + Vector3.Turn(v, angle); }
		/// <summary>
		/// This stub adds the angles to the stored Euler angles and wraps each into 0 to 360. Unity
		/// composes the rotation as a quaternion in local space, which only agrees with this for
		/// turns about a single axis.
		/// </summary>
		public void Rotate(Vector3 v) { localEulerAngles = euler + v; }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
	}
}
