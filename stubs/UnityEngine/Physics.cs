// Stand-in for the Unity engine: plain physics with axis-aligned boxes taken from position and scale.
using System.Collections.Generic;

namespace UnityEngine
{
	[System.Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		// The position bits are 2, 4 and 8 for x, y and z.
		FreezePosition = 14,
		FreezeRotation = 112,
	}

	[System.Flags]
	public enum CollisionFlags
	{
		None = 0,
		Sides = 1,
		Above = 2,
		Below = 4,
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal Vector3 Min { get { return transform.position - Half; } }
		internal Vector3 Max { get { return transform.position + Half; } }
		internal Vector3 Half { get { Vector3 tempScale = transform.lossyScale; return new Vector3(Mathf.Abs(tempScale.x), Mathf.Abs(tempScale.y), Mathf.Abs(tempScale.z)) / 2; } }

		/// <summary>
		/// Whether this box, moved to aCentre, overlaps aOther by more than touching.
		/// </summary>
		internal bool Overlaps(Vector3 aCentre, Collider aOther)
		{
			Vector3 tempHalf = Half;
			Vector3 tempMin = aOther.Min;
			Vector3 tempMax = aOther.Max;
			for (int i = 0; i < 3; i++)
			{
				if (aCentre[i] - tempHalf[i] >= tempMax[i] - 1e-4f || aCentre[i] + tempHalf[i] <= tempMin[i] + 1e-4f) return false;
			}
			return true;
		}

		/// <summary>
		/// The live solid boxes that this one, moved to aCentre, runs into.
		/// </summary>
		internal List<Collider> Blockers(Vector3 aCentre)
		{
			List<Collider> tempFound = new List<Collider>();
			foreach (Collider tempOther in Physics.AllColliders())
			{
				if (tempOther != this && !tempOther.isTrigger && !Physics.Ignored(this, tempOther) && Overlaps(aCentre, tempOther)) tempFound.Add(tempOther);
			}
			return tempFound;
		}
	}

	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }

		/// <summary>
		/// Moves axis by axis, up and down first, stopping against boxes.
		/// </summary>
		public CollisionFlags Move(Vector3 aMotion)
		{
			CollisionFlags tempFlags = CollisionFlags.None;
			Vector3 tempPosition = transform.position;
			Vector3 tempHalf = Half;
			foreach (int tempAxis in new[] { 1, 0, 2 })
			{
				if (aMotion[tempAxis] == 0) continue;
				Vector3 tempNext = tempPosition;
				tempNext[tempAxis] += aMotion[tempAxis];
				foreach (Collider tempOther in Blockers(tempNext))
				{
					tempNext[tempAxis] = aMotion[tempAxis] > 0 ? Mathf.Min(tempNext[tempAxis], tempOther.Min[tempAxis] - tempHalf[tempAxis])
						: Mathf.Max(tempNext[tempAxis], tempOther.Max[tempAxis] + tempHalf[tempAxis]);
					tempFlags |= tempAxis != 1 ? CollisionFlags.Sides : aMotion.y > 0 ? CollisionFlags.Above : CollisionFlags.Below;
				}
				tempPosition = tempNext;
			}
			transform.position = tempPosition;
			isGrounded = (tempFlags & CollisionFlags.Below) != 0;
			return tempFlags;
		}
	}

	public class Rigidbody : Component
	{
		internal Vector3 mForce;

		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;
		public bool freezeRotation;
		public RigidbodyConstraints constraints;

		public void AddForce(Vector3 aForce) { mForce += aForce; }

		/// <summary>
		/// One fixed step: gravity and forces, the frozen axes, then the move, coming to rest on top
		/// of the boxes it falls onto or into, where their top lies below its centre.
		/// </summary>
		internal void Step(float aDelta)
		{
			if (isKinematic)
			{
				mForce = Vector3.zero;
				return;
			}
			if (useGravity) velocity += Physics.gravity * aDelta;
			velocity += mForce * aDelta;
			mForce = Vector3.zero;
			for (int i = 0; i < 3; i++)
			{
				if (((int)constraints & (2 << i)) != 0) velocity[i] = 0;
			}
			Vector3 tempNext = transform.position + velocity * aDelta;
			Collider tempOwn = collider;
			if (tempOwn != null && !tempOwn.isTrigger && velocity.y < 0)
			{
				foreach (Collider tempOther in tempOwn.Blockers(tempNext))
				{
					if (tempOther.Max.y <= tempOwn.transform.position.y)
					{
						tempNext.y = tempOther.Max.y + tempOwn.Half.y;
						velocity.y = 0;
					}
				}
			}
			transform.position = tempNext;
		}
	}

	public class HingeJoint : Component
	{
		private Rigidbody mConnectedBody;
		private Vector3 mOffset;

		/// <summary>
		/// The joint holds its body where it stands against the connected body when connected.
		/// </summary>
		public Rigidbody connectedBody
		{
			get { return mConnectedBody; }
			set
			{
				mConnectedBody = value;
				if (value != null) mOffset = transform.position - value.transform.position;
			}
		}

		internal void Hold()
		{
			if (mConnectedBody == null) return;
			transform.position = mConnectedBody.transform.position + mOffset;
			if (rigidbody != null) rigidbody.velocity = Vector3.zero;
		}
	}

	public static class Physics
	{
		private static HashSet<(Collider, Collider)> mIgnored = new HashSet<(Collider, Collider)>();
		private static HashSet<(Collider, Collider)> mTouching = new HashSet<(Collider, Collider)>();

		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		internal static List<Collider> AllColliders()
		{
			List<Collider> tempFound = new List<Collider>();
			foreach (GameObject tempObject in Engine.mObjects)
			{
				if (!tempObject.activeInHierarchy) continue;
				foreach (Collider tempCollider in tempObject.GetComponents<Collider>())
				{
					if (tempCollider.enabled) tempFound.Add(tempCollider);
				}
			}
			return tempFound;
		}

		internal static bool Ignored(Collider a, Collider b) { return mIgnored.Contains((a, b)) || mIgnored.Contains((b, a)); }

		public static void IgnoreCollision(Collider a, Collider b, bool aIgnore)
		{
			if (aIgnore) mIgnored.Add((a, b));
			else
			{
				mIgnored.Remove((a, b));
				mIgnored.Remove((b, a));
			}
		}

		/// <summary>
		/// The nearest live box along the ray within the distance; a box that holds the ray's start
		/// is not hit.
		/// </summary>
		public static bool Raycast(Ray aRay, out RaycastHit aHit, float aDistance)
		{
			aHit = new RaycastHit();
			float tempBest = aDistance;
			foreach (Collider tempCollider in AllColliders())
			{
				Vector3 tempMin = tempCollider.Min;
				Vector3 tempMax = tempCollider.Max;
				float tempNear = 0;
				float tempFar = Mathf.Infinity;
				bool tempInside = true;
				for (int i = 0; i < 3 && tempNear <= tempFar; i++)
				{
					tempInside &= aRay.origin[i] >= tempMin[i] && aRay.origin[i] <= tempMax[i];
					if (aRay.direction[i] == 0)
					{
						if (aRay.origin[i] < tempMin[i] || aRay.origin[i] > tempMax[i]) tempNear = Mathf.Infinity;
						continue;
					}
					float tempA = (tempMin[i] - aRay.origin[i]) / aRay.direction[i];
					float tempB = (tempMax[i] - aRay.origin[i]) / aRay.direction[i];
					tempNear = Mathf.Max(tempNear, Mathf.Min(tempA, tempB));
					tempFar = Mathf.Min(tempFar, Mathf.Max(tempA, tempB));
				}
				if (tempInside || tempNear > tempFar || tempNear > tempBest) continue;
				tempBest = tempNear;
				aHit.collider = tempCollider;
				aHit.point = aRay.origin + aRay.direction * tempNear;
			}
			return aHit.collider != null;
		}

		/// <summary>
		/// The physics step: bodies, joints, then OnTriggerEnter to both sides of each new overlap
		/// with a trigger.
		/// </summary>
		internal static void Step(float aDelta)
		{
			foreach (GameObject tempObject in Engine.mObjects.ToArray())
			{
				if (!tempObject.activeInHierarchy) continue;
				foreach (Rigidbody tempBody in tempObject.GetComponents<Rigidbody>()) tempBody.Step(aDelta);
			}
			foreach (GameObject tempObject in Engine.mObjects.ToArray())
			{
				foreach (HingeJoint tempJoint in tempObject.GetComponents<HingeJoint>()) tempJoint.Hold();
			}
			List<Collider> tempColliders = AllColliders();
			HashSet<(Collider, Collider)> tempTouching = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < tempColliders.Count; i++)
			{
				for (int j = i + 1; j < tempColliders.Count; j++)
				{
					Collider a = tempColliders[i];
					Collider b = tempColliders[j];
					if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || !a.Overlaps(a.transform.position, b)) continue;
					tempTouching.Add((a, b));
					if (mTouching.Contains((a, b))) continue;
					Engine.Call(a.gameObject, "OnTriggerEnter", b);
					Engine.Call(b.gameObject, "OnTriggerEnter", a);
				}
			}
			mTouching = tempTouching;
		}
	}
}
