// Stand-in for the Unity engine: objects, game objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity, where Destroy takes effect only after the current frame's update, this stub
	/// kills a game object, or drops a component from its object's list, at once.
	/// </summary>
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		/// <summary>As in Unity, a destroyed object reads false and compares equal to null.</summary>
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => ReferenceEquals(this, other);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject)
				gameObject.Kill();
			else if (obj is Component component && !(obj is Transform) && obj)
			{
				component.destroyed = true;
				component.gameObject.components.Remove(component);
			}
		}

		public static void Destroy(Object obj, float t) => EngineHost.Later(obj, t);

		/// <summary>Clones a game object and its components (its children aside) into the scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			// The clone here always starts active, while Unity copies the original's active state.
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component component in source.components.Where(c => !(c is Transform)))
			{
				// MemberwiseClone leaves the clone sharing the original's lists and pointing at
				// the original's own components, whereas Unity copies serialized fields and remaps
				// references inside the cloned object to the clone.
				var clone = (Component)component.MemberwiseClone();
				if (clone is MonoBehaviour behaviour)
					behaviour.started = false;
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			EngineHost.Awake(new[] { copy });
			return copy;
		}

		public static void DontDestroyOnLoad(Object target) =>
			(target is Component component ? component.gameObject : (GameObject)target).kept = true;
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		bool self = true;
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();

		public Transform transform { get; }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			Attach(transform);
			foreach (Type type in components.Where(t => t != typeof(RectTransform)))
				Attach((Component)Activator.CreateInstance(type));
			EngineHost.objects.Add(this);
		}

		Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public bool active => activeInHierarchy;
		public bool activeInHierarchy => !destroyed && self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
		/// behaviours.
		/// </summary>
		public void SetActive(bool value) => self = value;

		/// <summary>The first active object of that name, or null.</summary>
		public static GameObject Find(string name) => EngineHost.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

		internal void Kill()
		{
			destroyed = true;
			EngineHost.objects.Remove(this);
			foreach (Component component in components)
				component.destroyed = true;
			foreach (Transform child in transform.children)
				child.gameObject.Kill();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		/// <summary>This object's and its active descendants' components, depth first.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform at, List<T> found)
		{
			if (!at.gameObject.activeInHierarchy)
				return;
			found.AddRange(at.gameObject.components.OfType<T>());
			foreach (Transform child in at.children)
				Collect(child, found);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool isActiveAndEnabled => enabled && !destroyed && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) => EngineHost.Run(this, null, routine);

		public Coroutine StartCoroutine(string methodName) =>
			EngineHost.Run(this, methodName, (IEnumerator)EngineHost.Method(GetType(), methodName).Invoke(this, null));

		public void StopCoroutine(string methodName) => EngineHost.Stop(this, methodName);
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int frame;
		internal bool stopped;
	}

	/// <summary>Keeps its place relative to its parent; position and rotation are world values.</summary>
	public class Transform : Component
	{
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get => parentTransform ? parentTransform.position + parentTransform.rotation * localPosition : localPosition;
			set => localPosition = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position) : value;
		}

		public Quaternion rotation
		{
			get => parentTransform ? parentTransform.rotation * localRotation : localRotation;
			set => localRotation = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * value : value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 at = position;
				Quaternion turn = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = at;
				rotation = turn;
			}
		}

		public Transform root => parentTransform ? parentTransform.root : this;

		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		public void LookAt(Transform target) => LookAt(target.position);

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 ahead = worldPosition - position;
			if (ahead.magnitude > 0)
				rotation = Quaternion.LookRotation(ahead);
		}

		public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Inverse(rotation) * direction;
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		/// <summary>
		/// Here the rect is always sizeDelta centred on the object; in Unity it also depends on
		/// anchors and pivot, and equals sizeDelta only when the anchors meet.
		/// </summary>
		public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
	}
}
