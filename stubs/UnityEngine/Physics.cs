// A plain stand-in for the Unity engine's physics: no simulation. Raycasts test the active colliders
// as boxes; the host sends trigger and collision messages itself and sets velocities where it wants speed.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		public static readonly HashSet<(Collider, Collider)> ignoredPairs = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray.origin, ray.direction, out hitInfo, distance, -1); }

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) { return Raycast(ray.origin, ray.direction, out hitInfo, distance, layerMask); }

		/// <summary>
		/// Finds the nearest active, solid collider on the mask along the ray. Each is a box at its
		/// transform's position, sized by its lossyScale and lined up with the axes. A box that holds
		/// the ray's origin is not hit, as in the engine.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			Vector3 dir = direction.normalized;
			foreach(GameObject go in Engine.objects)
			{
				if(!go.active || (layerMask & (1 << go.layer)) == 0) continue;
				Collider collider = go.GetComponent<Collider>();
				if(collider == null || collider.isTrigger || collider is WheelCollider) continue;
				float t = Entry(origin, dir, collider.transform.position, collider.transform.lossyScale / 2);
				if(t < 0 || t > distance || (found && t >= hitInfo.distance)) continue;
				found = true;
				hitInfo = new RaycastHit { distance = t, point = origin + dir * t, transform = collider.transform, collider = collider };
			}
			return found;
		}

		/// <summary>Distance at which the ray enters the box, or -1 when it misses or starts inside.</summary>
		static float Entry(Vector3 origin, Vector3 dir, Vector3 center, Vector3 half)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] o = { origin.x - center.x, origin.y - center.y, origin.z - center.z };
			float[] d = { dir.x, dir.y, dir.z };
			float[] h = { Mathf.Abs(half.x), Mathf.Abs(half.y), Mathf.Abs(half.z) };
			for(int i = 0; i < 3; i++)
			{
				if(d[i] == 0)
				{
					if(Mathf.Abs(o[i]) > h[i]) return -1;
					continue;
				}
				float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
			}
			return near >= 0 && near <= far ? near : -1;
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
			ignoredPairs.Add((collider1, collider2));
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public float distance;
		public Vector3 point;
		public Transform transform;
		public Collider collider;
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public struct JointSpring
	{
		public float spring, damper;
	}

	public struct WheelFrictionCurve
	{
		public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness;
	}

	public struct WheelHit
	{
		public Vector3 point;
	}

	/// <summary>Holds the wheel's settings; rpm and ground contact are whatever the host sets.</summary>
	public class WheelCollider : Collider
	{
		public float radius = 0.5f, suspensionDistance = 0.1f, mass = 1;
		public float motorTorque, brakeTorque, steerAngle, rpm;
		public JointSpring suspensionSpring;
		public WheelFrictionCurve forwardFriction, sidewaysFriction;
		public bool grounded;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit { point = transform.position - Vector3.up * radius };
			return grounded;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, centerOfMass;
	}

	/// <summary>The other side of a contact, as the host sends it in OnCollisionEnter.</summary>
	public class Collision
	{
		public readonly Transform transform;
		public Collision(Transform other) { transform = other; }
	}
}
