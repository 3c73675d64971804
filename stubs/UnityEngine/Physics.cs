// Stand-in for the Unity engine (not Unity's code): cameras, box colliders, rays and falling bodies,
// as far as the scripts in src/ use them. Cameras look from their position along +z.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		float? aspectSet;

		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5;
		/// <summary>Vertical, in degrees.</summary>
		public float fieldOfView { get; set; } = 60;
		public RenderTexture targetTexture { get; set; }

		/// <summary>The screen's unless set.</summary>
		public float aspect
		{
			get { return aspectSet ?? (float)Screen.width / Screen.height; }
			set { aspectSet = value; }
		}

		/// <summary>The first enabled camera on an active object.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject g in Player.objects)
					if (g.activeInHierarchy)
						foreach (Component c in g.components)
							if (c is Camera cam && cam.enabled && !cam.destroyed) return cam;
				return null;
			}
		}

		/// <summary>Half the view's width and height at one unit of distance (perspective) or in all (orthographic).</summary>
		Vector2 Offset(Vector3 screen)
		{
			float nx = screen.x / Screen.width * 2 - 1, ny = screen.y / Screen.height * 2 - 1;
			float half = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Math.PI / 360);
			return new Vector2(nx * half * aspect, ny * half);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector2 o = Offset(position);
			if (orthographic) return new Ray(transform.position + new Vector3(o.x, o.y, 0), new Vector3(0, 0, 1));
			return new Ray(transform.position, new Vector3(o.x, o.y, 1));
		}

		/// <summary>Its z is the distance from the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector2 o = Offset(position);
			float scale = orthographic ? 1 : position.z;
			return transform.position + new Vector3(o.x * scale, o.y * scale, position.z);
		}
	}

	/// <summary>A box around the object's position, as large as its localScale.</summary>
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;

		internal Vector3 Min(Vector3 at) { return at - Size / 2; }
		internal Vector3 Max(Vector3 at) { return at + Size / 2; }

		Vector3 Size
		{
			get
			{
				Vector3 s = transform.localScale;
				return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
			}
		}

		internal bool Live { get { return enabled && !destroyed && go.loaded && go.activeInHierarchy; } }
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
	}

	public struct LayerMask
	{
		int mask;

		public int value { get { return mask; } set { mask = value; } }

		public static implicit operator int(LayerMask m) { return m.mask; }
		public static implicit operator LayerMask(int i) { return new LayerMask { mask = i }; }

		/// <summary>"Clickable" is user layer 8.</summary>
		public static int NameToLayer(string layerName) { return layerName == "Clickable" ? 8 : -1; }
	}

	/// <summary>A body that is neither kinematic nor without gravity falls and stops at the first other collider it meets.</summary>
	public sealed class Rigidbody : Component
	{
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		[NonSerialized] internal Vector3 velocity;
		[NonSerialized] internal Collider touching;
	}

	public static class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

		static IEnumerable<Collider> Colliders()
		{
			return Player.objects.ToList().SelectMany(g => g.components).OfType<Collider>().Where(c => c.Live);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(ray, out hitInfo, maxDistance, ~0);
		}

		/// <summary>The nearest enabled collider on an active object whose layer is in the mask.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float? t = Enter(ray, c.Min(c.transform.position), c.Max(c.transform.position));
				if (t == null || t > maxDistance || t >= nearest) continue;
				nearest = t.Value;
				hitInfo = new RaycastHit { transform = c.transform, collider = c, point = ray.origin + ray.direction * nearest };
			}
			return hitInfo.collider != null;
		}

		/// <summary>Where the ray enters the box (0 when it starts inside), or null.</summary>
		static float? Enter(Ray ray, Vector3 min, Vector3 max)
		{
			float enter = 0, leave = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return null;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				enter = Math.Max(enter, Math.Min(t1, t2));
				leave = Math.Min(leave, Math.Max(t1, t2));
			}
			return enter <= leave ? enter : (float?)null;
		}

		/// <summary>Moves the falling bodies; OnCollisionEnter goes to both objects when one first meets a collider.</summary>
		internal static void Step(float dt)
		{
			foreach (Rigidbody body in Player.objects.ToList().Where(g => g.loaded && g.activeInHierarchy)
				.SelectMany(g => g.components).OfType<Rigidbody>().ToList())
			{
				if (!body.useGravity || body.isKinematic)
				{
					body.velocity = Vector3.zero;
					body.touching = null;
					continue;
				}
				body.velocity += gravity * dt;
				Vector3 next = body.transform.position + body.velocity * dt;
				Collider own = body.GetComponent<Collider>();
				Vector3 min = own != null ? own.Min(next) : next, max = own != null ? own.Max(next) : next;
				Collider met = Colliders().FirstOrDefault(c => c.gameObject != body.gameObject && Overlap(min, max, c));
				if (met == null)
				{
					body.transform.position = next;
					body.touching = null;
					continue;
				}
				// It comes to rest against the collider, so the next step stays in contact rather than meeting it anew.
				Vector3 at = body.transform.position;
				body.transform.position = at + (next - at) * Reach(own != null ? own.Min(at) : at, own != null ? own.Max(at) : at, next - at, met);
				body.velocity = Vector3.zero;
				if (met == body.touching) continue;
				body.touching = met;
				Player.Send(body.gameObject, "OnCollisionEnter");
				Player.Send(met.gameObject, "OnCollisionEnter");
			}
		}

		/// <summary>The part of the move (0..1) after which the box from min to max first touches c.</summary>
		static float Reach(Vector3 min, Vector3 max, Vector3 move, Collider c)
		{
			Vector3 cmin = c.Min(c.transform.position), cmax = c.Max(c.transform.position);
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z }, d = { move.x, move.y, move.z };
			float[] clo = { cmin.x, cmin.y, cmin.z }, chi = { cmax.x, cmax.y, cmax.z };
			float part = 0;
			for (int i = 0; i < 3; i++)
			{
				if (d[i] > 0) part = Math.Max(part, (clo[i] - hi[i]) / d[i]);
				else if (d[i] < 0) part = Math.Max(part, (chi[i] - lo[i]) / d[i]);
			}
			return Math.Min(part, 1);
		}

		static bool Overlap(Vector3 min, Vector3 max, Collider c)
		{
			Vector3 cmin = c.Min(c.transform.position), cmax = c.Max(c.transform.position);
			return min.x <= cmax.x && max.x >= cmin.x && min.y <= cmax.y && max.y >= cmin.y && min.z <= cmax.z && max.z >= cmin.z;
		}
	}
}
