// Stand-in for the Unity engine: plain physics. Bodies fall and move by their velocity, meet
// axis-aligned box colliders that have no body, enter triggers, and rays find the nearest box.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;
		public float mass = 1;
		internal Vector3 pendingAcceleration;
		internal HashSet<Collider> triggers = new HashSet<Collider>(ReferenceEqualityComparer.Instance);
		internal HashSet<Collider> contacts = new HashSet<Collider>(ReferenceEqualityComparer.Instance);

		/// <summary>Force and Acceleration act over the next step; Impulse and VelocityChange at once.</summary>
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (mode == ForceMode.Force)
				pendingAcceleration += force / mass;
			else if (mode == ForceMode.Acceleration)
				pendingAcceleration += force;
			else
				velocity += mode == ForceMode.Impulse ? force / mass : force;
		}

		/// <summary>The force given along the body's own axes.</summary>
		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) { AddForce(transform.rotation * force, mode); }

		public void MoveRotation(Quaternion rotation) { transform.rotation = rotation; }

		internal override void OnCopied()
		{
			triggers = new HashSet<Collider>(ReferenceEqualityComparer.Instance);
			contacts = new HashSet<Collider>(ReferenceEqualityComparer.Instance);
		}
	}

	public abstract class Collider : Component
	{
		public bool isTrigger;

		internal abstract void Bounds(out Vector3 min, out Vector3 max);
	}

	/// <summary>A box along the world axes, scaled by the object's scale; rotation is ignored.</summary>
	public sealed class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 scale = transform.lossyScale;
			Vector3 middle = transform.position + Vector3.Scale(scale, center);
			Vector3 half = Vector3.Scale(new Vector3(Math.Abs(scale.x), Math.Abs(scale.y), Math.Abs(scale.z)), size) / 2;
			min = middle - half;
			max = middle + half;
		}
	}

	public sealed class Collision
	{
		readonly Collider other;

		internal Collision(Collider other) { this.other = other; }

		public Transform transform { get { return other.transform; } }
		public GameObject gameObject { get { return other.gameObject; } }
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		const float touching = 0.001f;

		static List<Collider> Colliders() { return EngineHost.LiveObjects().SelectMany(o => o.components.OfType<Collider>()).ToList(); }

		/// <summary>The nearest solid collider on a layer in the mask that the ray meets within distance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float nearest = distance;
			bool found = false;
			float[] o = { origin.x, origin.y, origin.z };
			Vector3 d3 = direction.normalized;
			float[] d = { d3.x, d3.y, d3.z };
			foreach (Collider c in Colliders().Where(c => !c.isTrigger && (layerMask & 1 << c.gameObject.layer) != 0))
			{
				Vector3 min, max;
				c.Bounds(out min, out max);
				float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int i = 0; i < 3; i++)
				{
					if (Math.Abs(d[i]) < 1e-7f)
					{
						if (o[i] < lo[i] || o[i] > hi[i])
							far = float.NegativeInfinity;
						continue;
					}
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				// A ray that starts inside a box does not meet it.
				if (near <= far && near >= 0 && near <= nearest)
				{
					nearest = near;
					found = true;
					hitInfo.point = origin + d3 * near;
				}
			}
			return found;
		}

		static float[] Overlap(Collider a, Vector3 shift, Collider b)
		{
			Vector3 amin, amax, bmin, bmax;
			a.Bounds(out amin, out amax);
			b.Bounds(out bmin, out bmax);
			amin += shift;
			amax += shift;
			return new[] { Math.Min(amax.x, bmax.x) - Math.Max(amin.x, bmin.x), Math.Min(amax.y, bmax.y) - Math.Max(amin.y, bmin.y), Math.Min(amax.z, bmax.z) - Math.Max(amin.z, bmin.z) };
		}

		/// <summary>
		/// One step: gravity and forces change each body's velocity, drag scales it, the body moves,
		/// then enters triggers and is pushed out of solid boxes.
		/// </summary>
		internal static void Step(float dt)
		{
			List<Collider> colliders = Colliders();
			foreach (Rigidbody body in EngineHost.LiveObjects().Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null).ToList())
			{
				Transform t = body.transform;
				Vector3 before = t.position;
				body.velocity += (gravity + body.pendingAcceleration) * dt;
				body.pendingAcceleration = Vector3.zero;
				body.velocity *= Math.Max(0, 1 - body.drag * dt);
				t.position += body.velocity * dt;
				Collider own = body.GetComponent<Collider>();
				if (own == null)
					continue;
				var inside = new HashSet<Collider>(ReferenceEqualityComparer.Instance);
				var touched = new HashSet<Collider>(ReferenceEqualityComparer.Instance);
				foreach (Collider other in colliders.Where(c => c.gameObject != body.gameObject && c.GetComponent<Rigidbody>() == null))
				{
					float[] overlap = Overlap(own, Vector3.zero, other);
					if (other.isTrigger)
					{
						if (overlap.All(v => v > 0))
							inside.Add(other);
					}
					else if (overlap.All(v => v > -touching))
					{
						touched.Add(other);
						if (overlap.All(v => v > 0))
							PushOut(body, own, other, before - t.position, overlap);
					}
				}
				foreach (Collider trigger in inside.Where(c => !body.triggers.Contains(c)).ToList())
					EngineHost.SendToObject(body.gameObject, "OnTriggerEnter", trigger);
				body.triggers = inside;
				foreach (Collider other in touched)
					EngineHost.SendToObject(body.gameObject, body.contacts.Contains(other) ? "OnCollisionStay" : "OnCollisionEnter", new Collision(other));
				foreach (Collider other in body.contacts.Where(c => !touched.Contains(c)).ToList())
					EngineHost.SendToObject(body.gameObject, "OnCollisionExit", new Collision(other));
				body.contacts = touched;
			}
		}

		/// <summary>
		/// Out along the axis of least overlap, taken among the axes on which the body was still
		/// clear of the box before it moved (so a body sliding over the box's edge is not pushed
		/// back), and the velocity into the box is cancelled.
		/// </summary>
		static void PushOut(Rigidbody body, Collider own, Collider other, Vector3 back, float[] overlap)
		{
			float[] before = Overlap(own, back, other);
			int axis = -1;
			for (int pass = 0; pass < 2 && axis < 0; pass++)
				for (int i = 0; i < 3; i++)
					if ((pass == 1 || before[i] <= touching) && (axis < 0 || overlap[i] < overlap[axis]))
						axis = i;
			Vector3 omin, omax, min, max;
			other.Bounds(out omin, out omax);
			own.Bounds(out min, out max);
			Vector3 from = (min + max) / 2 + back - (omin + omax) / 2;
			float[] side = { from.x, from.y, from.z };
			float push = side[axis] >= 0 ? overlap[axis] : -overlap[axis];
			Vector3 normal = axis == 0 ? new Vector3(1, 0, 0) : axis == 1 ? Vector3.up : Vector3.forward;
			body.transform.position += normal * push;
			float into = Vector3.Dot(body.velocity, normal) * Math.Sign(push);
			if (into < 0)
				body.velocity -= normal * Vector3.Dot(body.velocity, normal);
		}
	}
}
