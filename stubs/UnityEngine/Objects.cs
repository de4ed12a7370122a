// Stand-in for the Unity engine: objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		private string mName = string.Empty;
		internal bool mDestroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		private static bool IsNull(Object aObject) { return ReferenceEquals(aObject, null) || aObject.mDestroyed; }

		// As in the engine, a destroyed object compares equal to null and is false as a bool; two
		// objects, live or destroyed, are equal only when they are the same one.
		public static implicit operator bool(Object aObject) { return !IsNull(aObject); }
		public static bool operator ==(Object a, Object b)
		{
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object aOther) { return aOther is Object && this == (Object)aOther; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object aObject)
		{
			if (!IsNull(aObject)) Engine.mPendingDestroy.Add(aObject);
		}

		public static Object Instantiate(Object aOriginal)
		{
			// Only a GameObject can be copied in this stub: any other Object fails the cast with
			// an InvalidCastException, unlike Unity, whose Instantiate also clones a lone
			// component or asset.
			GameObject tempClone = ((GameObject)aOriginal).Clone(null);
			tempClone.name = aOriginal.name + "(Clone)";
			return tempClone;
		}

		public static Object Instantiate(Object aOriginal, Vector3 aPosition, Quaternion aRotation)
		{
			GameObject tempClone = (GameObject)Instantiate(aOriginal);
			tempClone.transform.position = aPosition;
			tempClone.transform.rotation = aRotation;
			return tempClone;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> mComponents = new List<Component>();
		private bool mActive = true;

		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }

		public GameObject(string aName)
		{
			name = aName;
			transform = AddComponent<Transform>();
			Engine.mObjects.Add(this);
		}

		public bool activeSelf { get { return mActive; } }
		public bool activeInHierarchy { get { return mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only the flag changes in this stub; in Unity a change of active state also calls
		/// OnEnable or OnDisable on the enabled behaviours it affects.
		/// </summary>
		public void SetActive(bool aActive) { mActive = aActive; }

		public T AddComponent<T>() where T : Component, new()
		{
			T tempComponent = new T();
			tempComponent.gameObject = this;
			mComponents.Add(tempComponent);
			return tempComponent;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component tempComponent in mComponents)
			{
				if (tempComponent is T && !tempComponent.mDestroyed) return (T)tempComponent;
			}
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> tempFound = new List<T>();
			foreach (Component tempComponent in mComponents)
			{
				if (tempComponent is T && !tempComponent.mDestroyed) tempFound.Add((T)tempComponent);
			}
			return tempFound.ToArray();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> tempFound = new List<T>();
			if (!activeInHierarchy) return tempFound.ToArray();
			tempFound.AddRange(GetComponents<T>());
			foreach (Transform tempChild in transform)
			{
				tempFound.AddRange(tempChild.gameObject.GetComponentsInChildren<T>());
			}
			return tempFound.ToArray();
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		/// <summary>
		/// The first active object of that name in the scene, children included.
		/// </summary>
		public static GameObject Find(string aName)
		{
			// Names are compared whole in this stub, so a slash-separated path finds nothing,
			// unlike Unity, which walks a path such as parent/child down the hierarchy.
			foreach (GameObject tempObject in Engine.mObjects)
			{
				if (tempObject.name == aName && !tempObject.mDestroyed && tempObject.activeInHierarchy) return tempObject;
			}
			return null;
		}

		/// <summary>
		/// Calls the method of that name on every behaviour of this object that has one.
		/// </summary>
		public void SendMessage(string aMethodName)
		{
			foreach (MonoBehaviour tempBehaviour in GetComponents<MonoBehaviour>())
			{
				Engine.Call(tempBehaviour, aMethodName);
			}
		}

		internal GameObject Clone(Transform aParent)
		{
			GameObject tempClone = new GameObject(name);
			tempClone.tag = tag;
			tempClone.mActive = mActive;
			tempClone.transform.parent = aParent;
			tempClone.transform.localPosition = transform.localPosition;
			tempClone.transform.localRotation = transform.localRotation;
			tempClone.transform.localScale = transform.localScale;
			foreach (Component tempComponent in mComponents)
			{
				if (tempComponent is Transform) continue;
				Component tempCopy = tempComponent.Copy();
				tempCopy.gameObject = tempClone;
				tempClone.mComponents.Add(tempCopy);
			}
			foreach (Transform tempChild in transform)
			{
				tempChild.gameObject.Clone(tempClone.transform);
			}
			return tempClone;
		}

		/// <summary>
		/// Marks this object, its components and its children destroyed and takes them out of the scene.
		/// </summary>
		internal void DestroyNow()
		{
			foreach (Transform tempChild in transform)
			{
				tempChild.gameObject.DestroyNow();
			}
			foreach (Component tempComponent in mComponents)
			{
				tempComponent.mDestroyed = true;
			}
			mDestroyed = true;
			transform.parent = null;
			Engine.mObjects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Light light { get { return gameObject.light; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }

		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		private class Routine
		{
			public IEnumerator mSteps;
			public int mFrame;
			public float mWakeTime;
		}

		private List<Routine> mRoutines = new List<Routine>();
		internal bool mStarted;

		public void StartCoroutine(IEnumerator aRoutine)
		{
			Routine tempRoutine = new Routine { mSteps = aRoutine };
			if (Step(tempRoutine)) mRoutines.Add(tempRoutine);
		}

		/// <summary>
		/// By name, as the engine does; a method that returns null just runs.
		/// </summary>
		public void StartCoroutine(string aMethodName)
		{
			IEnumerator tempRoutine = Engine.Call(this, aMethodName) as IEnumerator;
			if (tempRoutine != null) StartCoroutine(tempRoutine);
		}

		public void StopAllCoroutines() { mRoutines.Clear(); }

		/// <summary>
		/// Runs a routine to its next yield; false when it has ended.
		/// </summary>
		private bool Step(Routine aRoutine)
		{
			if (!aRoutine.mSteps.MoveNext()) return false;
			WaitForSeconds tempWait = aRoutine.mSteps.Current as WaitForSeconds;
			aRoutine.mWakeTime = tempWait != null ? Time.time + tempWait.mSeconds : 0;
			aRoutine.mFrame = Engine.mFrame;
			return true;
		}

		internal void ResumeCoroutines()
		{
			foreach (Routine tempRoutine in mRoutines.ToArray())
			{
				if (tempRoutine.mFrame >= Engine.mFrame || Time.time < tempRoutine.mWakeTime || !mRoutines.Contains(tempRoutine)) continue;
				bool tempGoesOn;
				try
				{
					tempGoesOn = Step(tempRoutine);
				}
				catch (Exception aException)
				{
					Engine.Record("error: " + aException.Message);
					tempGoesOn = false;
				}
				if (!tempGoesOn) mRoutines.Remove(tempRoutine);
			}
		}

		internal override Component Copy()
		{
			MonoBehaviour tempCopy = (MonoBehaviour)base.Copy();
			tempCopy.mRoutines = new List<Routine>();
			tempCopy.mStarted = false;
			return tempCopy;
		}
	}

	public class Transform : Component, IEnumerable
	{
		private Transform mParent;
		private List<Transform> mChildren = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// Keeps the local position, rotation and scale.
		/// </summary>
		public Transform parent
		{
			get { return mParent; }
			// Unity's parent setter keeps the world position, rotation and scale; this one keeps
			// the local values, so a reparented object moves to follow its new parent.
			set
			{
				if (mParent != null) mParent.mChildren.Remove(this);
				mParent = value;
				if (value != null) value.mChildren.Add(this);
			}
		}

		public Vector3 lossyScale { get { return mParent == null ? localScale : Vector3.Scale(mParent.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.TransformPoint(localPosition); }
			set { localPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 aPoint) { return position + rotation * Vector3.Scale(lossyScale, aPoint); }

		public Vector3 InverseTransformPoint(Vector3 aPoint)
		{
			Vector3 tempScale = lossyScale;
			Vector3 tempLocal = Quaternion.Inverse(rotation) * (aPoint - position);
			return new Vector3(tempLocal.x / tempScale.x, tempLocal.y / tempScale.y, tempLocal.z / tempScale.z);
		}

		public void Rotate(float aX, float aY, float aZ) { localRotation = localRotation * Quaternion.Euler(aX, aY, aZ); }
		public void Rotate(Vector3 aEuler) { Rotate(aEuler.x, aEuler.y, aEuler.z); }

		public Transform FindChild(string aName)
		{
			// Only a direct child with the exact name is found in this stub, while Unity's lookup
			// also follows a slash-separated path to deeper children.
			foreach (Transform tempChild in mChildren)
			{
				if (tempChild.name == aName) return tempChild;
			}
			return null;
		}

		public IEnumerator GetEnumerator() { return mChildren.ToArray().GetEnumerator(); }
	}

	public sealed class WaitForSeconds
	{
		internal float mSeconds;

		public WaitForSeconds(float aSeconds) { mSeconds = aSeconds; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string aMenuName) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type aType) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
}
