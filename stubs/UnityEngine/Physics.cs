// Stand-in for the Unity 4 physics engine (the engine is a host these machines lack): boxes,
// gravity, contacts and ray casts, just enough for a ball, its stumps and the pitch.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum CollisionDetectionMode { Discrete, Continuous }

	public enum ForceMode { Force, Impulse }

	public sealed class Rigidbody : Component
	{
		public float mass = 1;
		public bool useGravity = true;
		public CollisionDetectionMode collisionDetectionMode;
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }

		public void AddForce(float x, float y, float z, ForceMode mode)
		{
			velocity += new Vector3(x, y, z) / mass * (mode == ForceMode.Impulse ? 1 : Physics.step);
		}

		public void AddTorque(float x, float y, float z)
		{
			angularVelocity += new Vector3(x, y, z) / mass * Physics.step;
		}
	}

	// A box of the given size around its object.
	public sealed class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);

		// How far the two boxes overlap on one axis; below zero they are apart.
		internal float Overlap(Collider other, int axis)
		{
			return (size[axis] + other.size[axis]) / 2 - Math.Abs(transform.position[axis] - other.transform.position[axis]);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction / direction.magnitude;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public static class Physics
	{
		public const float step = 0.02f, gravity = -9.81f, touchMargin = 0.001f;
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		// Gravity and velocity move the rigidbodies. Two boxes that start to touch send
		// OnCollisionEnter to both objects; a rigidbody is pushed out of a box that has none and
		// passes through other rigidbodies.
		internal static void Step()
		{
			foreach (Rigidbody body in Engine.Active<Rigidbody>()) {
				if (body.useGravity)
					body.velocity += new Vector3(0, gravity * step, 0);
				body.transform.position += body.velocity * step;
			}
			Collider[] colliders = Engine.Active<Collider>().ToArray();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (a.rigidbody == null && b.rigidbody == null || Enumerable.Range(0, 3).Any(axis => a.Overlap(b, axis) < -touchMargin))
						continue;
					Tuple<Collider, Collider> pair = Tuple.Create(a, b);
					now.Add(pair);
					if (!touching.Contains(pair)) {
						Vector3 point = (a.transform.position + b.transform.position) / 2;
						a.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject, contacts = new[] { new ContactPoint { point = point } } });
						b.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = a.gameObject, contacts = new[] { new ContactPoint { point = point } } });
					}
					if (b.rigidbody == null)
						PushOut(a, b);
					else if (a.rigidbody == null)
						PushOut(b, a);
				}
			touching = now;
		}

		// Moves the body out along the axis of least overlap and stops it moving into the box.
		static void PushOut(Collider body, Collider box)
		{
			int axis = Enumerable.Range(0, 3).OrderBy(n => body.Overlap(box, n)).First();
			float depth = Math.Max(body.Overlap(box, axis), 0);
			Vector3 normal = Vector3.zero;
			normal[axis] = body.transform.position[axis] < box.transform.position[axis] ? -1 : 1;
			Vector3 v = body.rigidbody.velocity;
			float into = v[axis] * normal[axis];
			body.transform.position += normal * depth;
			if (into < 0)
				body.rigidbody.velocity = v - normal * into;
		}

		// The nearest box that the ray enters.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider c in Engine.Active<Collider>()) {
				Vector3 o = ray.origin, d = ray.direction, p = c.transform.position, s = c.size;
				float enter = 0, exit = float.MaxValue;
				for (int axis = 0; axis < 3; axis++) {
					float t1 = (p[axis] - s[axis] / 2 - o[axis]) / d[axis], t2 = (p[axis] + s[axis] / 2 - o[axis]) / d[axis];
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter <= exit && enter < nearest) {
					nearest = enter;
					hit.collider = c;
					hit.point = ray.origin + ray.direction * enter;
				}
			}
			return hit.collider != null;
		}
	}
}
