// Stand-in for Unity's built-in components and assets: renderers, text, audio, animation,
// particles, 2D physics, the camera and blank placeholder assets. Nothing is drawn; values the game
// sets are kept and read back.
using System;

namespace UnityEngine
{
	public class Sprite : Object
	{
		public Bounds bounds { get; } = new Bounds { size = new Vector3 (1, 1, 0) };
	}

	public class Material : Object
	{
		public Color color { get; set; } = Color.white;
	}

	public class Font : Object { }

	public class AudioClip : Object { }

	public class AnimationClip : Object
	{
		public float length { get { return 0; } }
	}

	public class RuntimeAnimatorController : Object { }

	public class Renderer : Component
	{
		Material ownMaterial;

		public Material material {
			get { return ownMaterial ?? (ownMaterial = new Material { name = "Default" }); }
			set { ownMaterial = value; }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
	}

	public class MeshRenderer : Renderer { }

	public enum TextAlignment
	{
		Left,
		Center,
		Right
	}

	public enum TextAnchor
	{
		UpperLeft,
		UpperCenter,
		MiddleLeft,
		MiddleCenter,
		MiddleRight
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
		public Font font { get; set; }
		public TextAlignment alignment { get; set; }
		public TextAnchor anchor { get; set; }
		public int fontSize { get; set; }
	}

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
	}

	public enum AudioRolloffMode
	{
		Logarithmic
	}

	/// <summary>
	/// Plays for the clip's length, so isPlaying turns false once it is over: at once for the
	/// placeholder clips, which have no length, unless it loops.
	/// </summary>
	public class AudioSource : Behaviour
	{
		double end = -1;

		public AudioClip clip { get; set; }
		public AudioRolloffMode rolloffMode { get; set; }
		public bool loop { get; set; }
		public bool playOnAwake { get; set; }
		public float maxDistance { get; set; }
		public float minDistance { get; set; }
		public float volume { get; set; }

		public bool isPlaying { get { return end >= 0 && (loop || Engine.time < end); } }

		public void Play ()
		{
			if (clip != null)
				end = Engine.time;
		}
	}

	public class ParticleSystem : Component
	{
		public float startSize { get; set; }
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic { get; set; }
	}

	/// <summary>
	/// The shape is the object's sprite bounds (1 x 1 without a sprite) times its world scale,
	/// around its world position; boxes are turned with the object.
	/// </summary>
	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }

		internal Vector2 center { get { return transform.position; } }

		internal Vector2 HalfSize ()
		{
			SpriteRenderer sr = GetComponent<SpriteRenderer> ();
			Vector3 size = sr != null && sr.sprite != null ? sr.sprite.bounds.size : new Vector3 (1, 1, 0);
			Vector3 scale = transform.lossyScale;
			return new Vector2 (Math.Abs (size.x * scale.x) / 2, Math.Abs (size.y * scale.y) / 2);
		}

		internal Vector2 Extents ()
		{
			Vector2 half = HalfSize ();
			Vector3 ax = transform.rotation * Vector3.right, ay = transform.rotation * Vector3.up;
			return new Vector2 (Math.Abs (ax.x) * half.x + Math.Abs (ay.x) * half.y, Math.Abs (ax.y) * half.x + Math.Abs (ay.y) * half.y);
		}

		internal virtual bool Contains (Vector2 p)
		{
			Vector2 e = Extents ();
			return Math.Abs (p.x - center.x) <= e.x && Math.Abs (p.y - center.y) <= e.y;
		}

		/// <summary>
		/// The distance from the point to the box, 0 inside.
		/// </summary>
		internal float Distance (Vector2 p)
		{
			Vector2 e = Extents ();
			float dx = Math.Max (Math.Abs (p.x - center.x) - e.x, 0), dy = Math.Max (Math.Abs (p.y - center.y) - e.y, 0);
			return (float)Math.Sqrt (dx * dx + dy * dy);
		}

		internal bool Overlaps (Collider2D other)
		{
			if (this is CircleCollider2D c) {
				if (other is CircleCollider2D o)
					return Vector3.Distance (center, other.center) < c.Radius () + o.Radius ();
				return other.Distance (center) < c.Radius ();
			}
			if (other is CircleCollider2D)
				return other.Overlaps (this);
			Vector2 a = Extents (), b = other.Extents ();
			return Math.Abs (center.x - other.center.x) < a.x + b.x && Math.Abs (center.y - other.center.y) < a.y + b.y;
		}
	}

	public class BoxCollider2D : Collider2D { }

	public class PolygonCollider2D : Collider2D { }

	/// <summary>
	/// A circle of half the larger side.
	/// </summary>
	public class CircleCollider2D : Collider2D
	{
		internal float Radius ()
		{
			Vector2 half = HalfSize ();
			return Math.Max (half.x, half.y);
		}

		internal override bool Contains (Vector2 p) { return Vector3.Distance (p, center) <= Radius (); }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
	}

	public class Physics2D
	{
		/// <summary>
		/// Only the zero-length cast the game makes: the collider under the point.
		/// </summary>
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction, float distance)
		{
			return new RaycastHit2D { collider = Engine.ColliderAt (origin) };
		}
	}

	/// <summary>
	/// Orthographic, half-height 5 world units, on a 480 x 800 portrait screen.
	/// </summary>
	public class Camera : Behaviour
	{
		const float HalfHeight = 5;
		const float HalfWidth = HalfHeight * Screen.width / Screen.height;

		public Color backgroundColor { get; set; }

		public static Camera main {
			get {
				GameObject go = GameObject.Find ("Main Camera");
				return go == null ? null : go.GetComponent<Camera> ();
			}
		}

		public Vector3 ViewportToWorldPoint (Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3 (eye.x + (position.x * 2 - 1) * HalfWidth, eye.y + (position.y * 2 - 1) * HalfHeight, eye.z + position.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			return ViewportToWorldPoint (new Vector3 (position.x / Screen.width, position.y / Screen.height, position.z));
		}
	}
}
