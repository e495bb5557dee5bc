// Stand-in for the Unity engine: the object model (Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour) as far as the game's scripts use it. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;

		public virtual string name { get; set; }

		// A destroyed object compares equal to null, as in Unity.
		internal virtual bool IsDead => destroyed;

		static bool IsNull(Object o) => o is null || o.IsDead;

		public static implicit operator bool(Object o) => !IsNull(o);

		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);

		public static bool operator !=(Object a, Object b) => !(a == b);

		public override bool Equals(object other) => other is Object o ? this == o : other is null && IsNull(this);

		public override int GetHashCode() => base.GetHashCode();

		public override string ToString() => name;

		public static void Destroy(Object obj) => Engine.Destroy(obj);

		public static void Destroy(Object obj, float t) => Engine.DestroyLater(obj, t);

		/// <summary>
		/// Here the root of the object's hierarchy is kept. Unity applies DontDestroyOnLoad only to
		/// root objects and logs a warning when given a child.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) => Engine.Root(obj).persistent = true;

		public static T Instantiate<T>(T original) where T : Object => Engine.Clone(original);

		public static Object FindObjectOfType(Type type)
			=> Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

		public static T[] FindObjectsOfType<T>() where T : Object
			=> Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool persistent;
		[NonSerialized] internal bool isAsset;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			Engine.Attach(this, new RectTransform(), false);
			Engine.Register(this);
		}

		public Transform transform => (Transform)components[0];

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) => activeSelf = value;

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T AddComponent<T>() where T : Component, new() => (T)Engine.Attach(this, new T(), true);

		public Component AddComponent(Type type) => Engine.Attach(this, (Component)Activator.CreateInstance(type), true);

		// The object's own components first, then the children's, depth first.
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			var found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found) where T : Component
		{
			if (!go.activeInHierarchy)
				return;
			found.AddRange(go.components.OfType<T>());
			foreach (Transform child in go.transform.children)
				Collect(child.gameObject, found);
		}

		public T GetComponentInChildren<T>() where T : Component => GetComponentsInChildren<T>().FirstOrDefault();

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
			=> Engine.SendMessage(this, methodName, value, options);

		/// <summary>
		/// This is a plain name match. Unity's GameObject.Find treats a slash in the name as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;

		public GameObject gameObject => owner;

		public Transform transform => owner.transform;

		public override string name { get => owner.name; set => owner.name = value; }

		internal override bool IsDead => destroyed || owner is null || owner.destroyed;

		public T GetComponent<T>() where T : Component => owner.GetComponent<T>();

		public T[] GetComponentsInChildren<T>() where T : Component => owner.GetComponentsInChildren<T>();

		public T GetComponentInChildren<T>() where T : Component => owner.GetComponentInChildren<T>();

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
			=> Engine.SendMessage(owner, methodName, value, options);
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	// Positions are plain offsets from the parent: the stand-in has no rotation.
	public class Transform : Component
	{
		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get => parentTransform;
			// Setting the parent here keeps localPosition, so the world position changes. Unity's
			// parent setter keeps the world position and adjusts the local one.
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		/// <summary>
		/// Only a direct child's name is matched. Unity's Transform.Find also takes a
		/// slash-separated path to a deeper child.
		/// </summary>
		public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);

		public Transform root => parentTransform == null ? this : parentTransform.root;

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public void Translate(Vector3 translation) => localPosition = localPosition + translation;

		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
	}

	public class RectTransform : Transform { }

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);

		// A method that returns no IEnumerator has simply run.
		public Coroutine StartCoroutine(string methodName, object value = null)
			=> Engine.Call(this, Engine.FindMethod(GetType(), methodName), value, methodName);

		public void StopCoroutine(string methodName) => Engine.StopCoroutines(this, methodName);

		public static void print(object message) => Debug.Log(message);
	}
}
