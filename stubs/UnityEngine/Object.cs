// Stands in for Unity (the engine can't be had here): objects, components and transforms, only
// what the game's scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int count;
		internal readonly int id = ++count;
		internal bool destroyed;
		string _name;
		public virtual string name { get => _name; set => _name = value; }

		public static T Instantiate<T>(T original) where T : Object => Host.Clone(original);
		public static void Destroy(Object obj, float t = 0) => Host.Destroy(obj, t);
		public static void DestroyObject(Object obj, float t = 0) => Host.Destroy(obj, t);

		internal Object Copy() => (Object)MemberwiseClone();

		// A destroyed object compares equal to null, as in Unity.
		static bool Dead(Object o) => o is null || o.destroyed;
		public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool prefab = Host.makingPrefab, active = true;
		public Transform transform;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (!prefab) Host.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
			if (value) Host.Awake(this);
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T GetComponentInChildren<T>() where T : Component => GetComponentsInChildren<T>().FirstOrDefault();
		/// <summary>
		/// Children are searched whatever their active state; Unity's GetComponentsInChildren and
		/// GetComponentInChildren, when called without arguments, skip components on inactive
		/// children.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component =>
			components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			Host.Awake(this);
			return c;
		}

		public void SendMessage(string methodName) => Host.Send(this, methodName);
		public void SendMessage(string methodName, object value) => Host.Send(this, methodName, value);

		/// <summary>
		/// Matches the whole name only, while Unity also takes a path with '/' and looks down a
		/// hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Host.objects.Find(g => g.name == name && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public Collider collider => GetComponent<Collider>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() where T : Component => gameObject.GetComponentsInChildren<T>();
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		/// <summary>
		/// Returns nothing, unlike Unity, whose StartCoroutine returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
		public void Invoke(string methodName, float time) => Host.Invoke(this, methodName, time);
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform>();
		Transform _parent;

		// Keeps the local values, unlike Unity, which keeps the world ones.
		public Transform parent
		{
			get => _parent;
			set { _parent?.children.Remove(this); _parent = value; value?.children.Add(this); }
		}
		public Transform root => parent is null ? this : parent.root;
		internal Vector3 lossyScale => parent is null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

		public Vector3 position
		{
			get => parent is null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition);
			set => localPosition = parent is null ? value : Vector3.Scale(Quaternion.Inverse(parent.rotation) * (value - parent.position), Vector3.Inverse(parent.lossyScale));
		}
		public Quaternion rotation
		{
			get => parent is null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value;
		}
		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

		public void Translate(Vector3 translation) => position += TransformDirection(translation);
		public void Rotate(Vector3 eulers, Space relativeTo) => localRotation = localRotation * Quaternion.Euler(eulers);
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
	}

	public enum Space { Self }
}
