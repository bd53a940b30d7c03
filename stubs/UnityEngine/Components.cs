// Stand-in for Unity's built-in components (UnityEngine is not rebuilt): cameras, renderers and
// materials, meshes, text, GUI elements, sound, particles, colliders and ray casts. Nothing is drawn
// and no sound is played; what the game reads back (positions, hits, visibility, state) is real.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>An orthographic camera looking along its forward axis.</summary>
	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 160;
		public float nearClipPlane = 0.3f, farClipPlane = 1000f;
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public float pixelWidth { get { return Screen.width; } }
		public float pixelHeight { get { return Screen.height; } }

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.Objects())
					if (go.tag == "MainCamera" && go.active && go.camera != null && go.camera.enabled)
						return go.camera;
				return null;
			}
		}

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			// orthographic is never read: points map as for an orthographic camera even when it is
			// false, while Unity then projects with perspective.
			Vector3 local = new Vector3((v.x - 0.5f) * 2 * orthographicSize * aspect, (v.y - 0.5f) * 2 * orthographicSize, v.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 WorldToViewportPoint(Vector3 w)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			return new Vector3(local.x / (2 * orthographicSize * aspect) + 0.5f, local.y / (2 * orthographicSize) + 0.5f, local.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z)); }
		public Ray ScreenPointToRay(Vector3 s) { return new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane)), transform.forward); }
	}

	public class Shader : Object { }
	public enum FilterMode { Point, Bilinear, Trilinear }
	public class Texture : Object
	{
		public FilterMode filterMode;
		public int anisoLevel;
	}
	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Color color = Color.white;
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset;
			mainTextureScale = source.mainTextureScale;
			color = source.color;
		}
	}

	public class Renderer : Component
	{
		Material shared;
		bool instanced;
		public bool enabled = true;
		public Material sharedMaterial { get { return shared; } set { shared = value; instanced = false; } }
		/// <summary>The renderer's own copy, made on first use; sharedMaterial stays shared.</summary>
		public Material material
		{
			get
			{
				if (!instanced && shared != null) { shared = new Material(shared); instanced = true; }
				return shared;
			}
			set { shared = value; instanced = false; }
		}
		internal override void OnCopied() { instanced = false; }

		/// <summary>Inside the view of an enabled camera: the mesh's bounds, or a unit square at the object.</summary>
		public bool isVisible
		{
			get
			{
				// Worked out on each read from the x and y bounds alone, ignoring depth and clip
				// planes; Unity reports whether the renderer was drawn last frame.
				if (!enabled || !gameObject.active) return false;
				Vector3 min, max;
				MeshFilter filter = (MeshFilter)GetComponent(typeof(MeshFilter));
				if (filter != null && filter.mesh != null && filter.mesh.vertices.Length > 0)
				{
					min = max = transform.TransformPoint(filter.mesh.vertices[0]);
					foreach (Vector3 v in filter.mesh.vertices)
					{
						Vector3 w = transform.TransformPoint(v);
						min = new Vector3(Math.Min(min.x, w.x), Math.Min(min.y, w.y), 0);
						max = new Vector3(Math.Max(max.x, w.x), Math.Max(max.y, w.y), 0);
					}
				}
				else
				{
					Vector3 half = transform.lossyScale / 2;
					half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), 0);
					min = transform.position - half;
					max = transform.position + half;
				}
				foreach (GameObject go in Engine.Objects())
				{
					Camera cam = go.camera;
					if (cam == null || !cam.enabled || !go.active) continue;
					Vector3 a = cam.WorldToViewportPoint(min), b = cam.WorldToViewportPoint(max);
					if (Math.Max(a.x, b.x) >= 0 && Math.Min(a.x, b.x) <= 1 && Math.Max(a.y, b.y) >= 0 && Math.Min(a.y, b.y) <= 1)
						return true;
				}
				return false;
			}
		}
	}
	public class MeshRenderer : Renderer { }

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
		/// <summary>Nothing is lit, so there is nothing to compute.</summary>
		public void RecalculateNormals() { }
	}
	public class MeshFilter : Component
	{
		public Mesh mesh;
		/// <summary>
		/// mesh and sharedMesh are one field here; in Unity, reading mesh gives the filter its own
		/// copy of the shared mesh.
		/// </summary>
		public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	/// <summary>Placed in viewport units by its transform; HitTest asks whether a screen point lies on it.</summary>
	public class GUIElement : Behaviour
	{
		internal virtual Rect ScreenRect() { return new Rect(); }
		public bool HitTest(Vector3 screenPosition) { return enabled && gameObject.active && ScreenRect().Contains(screenPosition); }
	}
	/// <summary>Its text runs right and down from its position, 8 pixels a character and 16 a line.</summary>
	public class GUIText : GUIElement
	{
		public string text = "";
		internal override Rect ScreenRect()
		{
			string[] lines = text.Split('\n');
			int longest = 0;
			foreach (string line in lines) longest = Math.Max(longest, line.Length);
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width, p.y * Screen.height - 16 * lines.Length, 8 * longest, 16 * lines.Length);
		}
	}
	/// <summary>Sized by its scale (a share of the screen) plus pixelInset.</summary>
	public class GUITexture : GUIElement
	{
		public Rect pixelInset;
		public Texture texture;
		internal override Rect ScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = s.x * Screen.width, h = s.y * Screen.height;
			return new Rect(p.x * Screen.width - w / 2 + pixelInset.x, p.y * Screen.height - h / 2 + pixelInset.y, w + pixelInset.width, h + pixelInset.height);
		}
	}

	/// <summary>State only: nothing is heard.</summary>
	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	/// <summary>Counts the particles it was asked for.</summary>
	public class ParticleEmitter : Component
	{
		public int emitted;
		public void Emit() { Emit(1); }
		public void Emit(int count) { emitted += count; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		/// <summary>Hits this collider alone, up to distance along the ray.</summary>
		public bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			if (!enabled || !gameObject.active) return false;
			// Into local space, where the shape is simple; t stays a world distance along ray.direction.
			Vector3 o = transform.InverseTransformPoint(ray.origin);
			Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
			float t;
			Vector3 normal;
			if (!LocalHit(o, d, out t, out normal) || t < 0 || t > distance) return false;
			hit.point = ray.GetPoint(t);
			hit.distance = t;
			hit.normal = (transform.rotation * normal).normalized;
			hit.collider = this;
			return true;
		}
		internal virtual bool LocalHit(Vector3 o, Vector3 d, out float t, out Vector3 normal) { t = 0; normal = Vector3.zero; return false; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		internal override bool LocalHit(Vector3 o, Vector3 d, out float t, out Vector3 normal)
		{
			float[] oo = { o.x - center.x, o.y - center.y, o.z - center.z }, dd = { d.x, d.y, d.z }, hs = { size.x / 2, size.y / 2, size.z / 2 };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			int axis = 0;
			t = 0; normal = Vector3.zero;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dd[i]) < 1e-9f)
				{
					if (oo[i] < -hs[i] || oo[i] > hs[i]) return false;
					continue;
				}
				float t1 = (-hs[i] - oo[i]) / dd[i], t2 = (hs[i] - oo[i]) / dd[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				if (t1 > near) { near = t1; axis = i; }
				if (t2 < far) far = t2;
				if (near > far || far < 0) return false;
			}
			t = near < 0 ? 0 : near;
			float[] n = new float[3];
			n[axis] = dd[axis] > 0 ? -1 : 1;
			normal = new Vector3(n[0], n[1], n[2]);
			return true;
		}
	}

	/// <summary>Its mesh is the MeshFilter's unless one is set.</summary>
	public class MeshCollider : Collider
	{
		Mesh mesh;
		public Mesh sharedMesh
		{
			get
			{
				MeshFilter filter = (MeshFilter)GetComponent(typeof(MeshFilter));
				return mesh ?? (filter != null ? filter.mesh : null);
			}
			set { mesh = value; }
		}
		internal override bool LocalHit(Vector3 o, Vector3 d, out float t, out Vector3 normal)
		{
			t = float.PositiveInfinity;
			normal = Vector3.zero;
			Mesh m = sharedMesh;
			if (m == null) return false;
			for (int i = 0; i + 2 < m.triangles.Length; i += 3)
			{
				Vector3 a = m.vertices[m.triangles[i]], b = m.vertices[m.triangles[i + 1]], c = m.vertices[m.triangles[i + 2]];
				Vector3 e1 = b - a, e2 = c - a, p = Vector3.Cross(d, e2);
				float det = Vector3.Dot(e1, p);
				if (Math.Abs(det) < 1e-9f) continue;
				Vector3 s = o - a;
				float u = Vector3.Dot(s, p) / det;
				if (u < 0 || u > 1) continue;
				Vector3 q = Vector3.Cross(s, e1);
				float v = Vector3.Dot(d, q) / det;
				if (v < 0 || u + v > 1) continue;
				float hitT = Vector3.Dot(e2, q) / det;
				if (hitT >= 0 && hitT < t) { t = hitT; normal = Vector3.Cross(e1, e2).normalized; }
			}
			return !float.IsPositiveInfinity(t);
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }
		/// <summary>The nearest hit among the scene's colliders.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			bool found = false;
			foreach (GameObject go in Engine.Objects())
				foreach (Component c in go.components.ToArray())
				{
					RaycastHit h;
					if (c is Collider && ((Collider)c).Raycast(ray, out h, distance) && (!found || h.distance < hit.distance))
					{
						hit = h;
						found = true;
					}
				}
			return found;
		}
	}
}
