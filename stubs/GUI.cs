// Stand-in for the Unity engine: cameras, art, sound and the immediate GUI. Nothing is drawn or heard:
// the GUI keeps what the last frame drew for the host to print, a source keeps that it played
// (one destroyed in the frame it played is cut off unheard).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object {
		public float length;
	}
	public class GUISkin : Object { }

	public class Material : Object {
		public Texture mainTexture;
		public Color color = new Color(1, 1, 1, 1);
		/// <summary>
		/// The property name is ignored, so any name sets mainTexture; Unity sets the named
		/// property.
		/// </summary>
		public void SetTexture(string property, Texture texture) { mainTexture = texture; }
	}

	public class Mesh : Object {
		public Vector2[] uv;
	}

	public class MeshFilter : Component {
		public Mesh mesh;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1;
		/// <summary>
		/// isPlaying stays true once set; in Unity it goes back to false when the clip ends.
		/// </summary>
		public bool isPlaying;
		public static List<AudioSource> played = new List<AudioSource>();	// for the host to print
		internal int playedFrame;
		public void Play() {
			isPlaying = true;
			playedFrame = Engine.frameCount;
			played.Add(this);
		}
		// on an object of its own at the point, gone when the clip has played
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) {
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource source = go.AddComponent<AudioSource>();
			source.clip = clip;
			source.volume = volume;
			source.Play();
			Destroy(go, clip.length);
		}
	}

	public class Camera : Behaviour {
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		public static Camera main {
			get {
				GameObject go = GameObject.all.FirstOrDefault(g => g.tag == "MainCamera" && g.activeInHierarchy);
				return go != null ? go.camera : null;
			}
		}

		// orthographic, looking along z
		public Ray ScreenPointToRay(Vector3 p) {
			float w = Screen.width * rect.width, h = Screen.height * rect.height;
			Vector3 c = transform.position;
			c.x += ((p.x - Screen.width * rect.x) * 2 / h - w / h) * orthographicSize;
			c.y += ((p.y - Screen.height * rect.y) * 2 / h - 1) * orthographicSize;
			return new Ray(c, new Vector3(0, 0, 1));
		}
	}

	public class GUIDrawn {
		public string kind, what;
		public Rect rect;	// on the screen, y up from the bottom as the mouse
		public Color color;
		public override string ToString() { return kind + " " + what + " " + rect + (color.r + color.g + color.b < 3 ? " " + color : ""); }
	}

	public static class GUI {
		public static Color color;
		public static GUISkin skin;
		public static List<GUIDrawn> drawn = new List<GUIDrawn>();
		static Vector2 offset;
		static int usedFrame = -1;
		static Stack<Vector2> groups = new Stack<Vector2>();
		internal static float angle;
		internal static Vector2 pivot;

		internal static void Reset() {
			color = new Color(1, 1, 1, 1);
			offset = Vector2.zero;
			groups.Clear();
			angle = 0;
		}

		public static void BeginGroup(Rect r) { groups.Push(offset); offset = offset + new Vector2(r.x, r.y); }
		public static void EndGroup() { offset = groups.Pop(); }
		public static void Box(Rect r, string text) { Draw("Box", text, r); }
		public static void Label(Rect r, string text) { Draw("Label", text, r); }
		public static void DrawTexture(Rect r, Texture t) { Draw("Texture", t ? t.name : "none", r); }
		public static void DrawTexture(Rect r, Texture t, ScaleMode mode) { DrawTexture(r, t); }

		// true in the frame in which the left button goes up inside the rect as placed on the screen, having gone
		// down inside it; the first button that takes the click uses it up
		public static bool Button(Rect r, Texture t) {
			Rect s = Draw("Button", t ? t.name : "none", r);
			if (!Input.GetMouseButtonUp(0) || !s.Contains(Input.mousePosition) || !s.Contains(Input.downPosition) || usedFrame == Engine.frameCount) return false;
			usedFrame = Engine.frameCount;
			return true;
		}

		static Vector2 OnScreen(float x, float y) {
			Vector2 p = (Vector2)Vector3.Turn(new Vector2(x, y) + offset - pivot, angle) + pivot;
			return new Vector2(p.x, Screen.height - p.y);
		}

		static Rect Draw(string kind, string what, Rect r) {
			Vector2 a = OnScreen(r.x, r.y), b = OnScreen(r.x + r.width, r.y + r.height);
			Rect s = new Rect(System.Math.Min(a.x, b.x), System.Math.Min(a.y, b.y), System.Math.Abs(a.x - b.x), System.Math.Abs(a.y - b.y));
			drawn.Add(new GUIDrawn { kind = kind, what = what, rect = s, color = color });
			return s;
		}
	}

	public static class GUIUtility {
		public static void RotateAroundPivot(float angle, Vector2 pivot) {
			GUI.angle += angle;
			GUI.pivot = pivot;
		}
	}
}
