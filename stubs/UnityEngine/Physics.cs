// Stand-in for Unity's engine (UnityEngine), not Unity's code: rigid bodies under gravity, box
// colliders that report their first touch, and ray casts against those boxes.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public bool isKinematic;
		public Vector3 velocity;

		public void AddForce(float x, float y, float z)
		{
			if (!isKinematic)
			{
				// The force goes into the velocity at once, times deltaTime and with a mass of 1;
				// Unity adds it at the next physics step, over the fixed timestep and divided by
				// the body's mass.
				velocity = velocity + new Vector3(x, y, z) * Time.deltaTime;
			}
		}
	}

	public class Collider : Component
	{
	}

	// An axis-aligned box of size around the object's position.
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Touches(BoxCollider other)
		{
			Vector3 d = transform.position - other.transform.position;
			return System.Math.Abs(d.x) <= (size.x + other.size.x) / 2 && System.Math.Abs(d.y) <= (size.y + other.size.y) / 2
				&& System.Math.Abs(d.z) <= (size.z + other.size.z) / 2;
		}

		// The distance along the ray to the box, or -1 when the ray misses it.
		internal float Hit(Vector3 origin, Vector3 direction)
		{
			Vector3 p = transform.position;
			float[] centre = { p.x, p.y, p.z }, half = { size.x / 2, size.y / 2, size.z / 2 };
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			// An origin inside the box hits at distance 0, unlike Unity, whose ray casts skip
			// colliders that contain the origin.
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float t1 = (centre[i] - half[i] - o[i]) / d[i], t2 = (centre[i] + half[i] - o[i]) / d[i];
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
			}
			return near <= far ? near : -1;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		static HashSet<KeyValuePair<BoxCollider, BoxCollider>> touching = new HashSet<KeyValuePair<BoxCollider, BoxCollider>>();

		static List<BoxCollider> Boxes()
		{
			return UnityHost.objects.Select(o => o.GetComponent<BoxCollider>()).Where(b => b != null).ToList();
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (BoxCollider box in Boxes())
			{
				float distance = box.Hit(origin, direction.normalized);
				if (distance >= 0 && distance < nearest)
				{
					nearest = distance;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}

		// A non-kinematic body falls and keeps moving; each behaviour on it hears of a box that it
		// first touches.
		internal static void Simulate()
		{
			foreach (GameObject body in UnityHost.objects.ToList())
			{
				Rigidbody rigidbody = body.rigidbody;
				if (rigidbody == null || rigidbody.isKinematic)
				{
					continue;
				}
				if (rigidbody.useGravity)
				{
					rigidbody.velocity = rigidbody.velocity + new Vector3(0, -9.81f, 0) * Time.deltaTime;
				}
				body.transform.position = body.transform.position + rigidbody.velocity * Time.deltaTime;
				BoxCollider box = body.GetComponent<BoxCollider>();
				if (box == null)
				{
					continue;
				}
				foreach (BoxCollider other in Boxes().Where(b => b != box))
				{
					KeyValuePair<BoxCollider, BoxCollider> pair = new KeyValuePair<BoxCollider, BoxCollider>(box, other);
					if (!box.Touches(other))
					{
						touching.Remove(pair);
					}
					else if (touching.Add(pair))
					{
						// Only the moving body hears of the touch here; Unity also tells the
						// object it touched.
						foreach (Behaviour behaviour in body.components.OfType<Behaviour>().ToList())
						{
							UnityHost.Call(behaviour, "OnCollisionEnter", new Collision { gameObject = other.gameObject });
						}
					}
				}
			}
		}
	}
}
