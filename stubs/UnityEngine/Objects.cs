// A stand-in for the Unity engine: the scene's objects, components and the frame loop that drives
// them. There is no renderer, physics or input here; the host sends what those would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static implicit operator bool(Object o) => o != null;
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;
		public Renderer renderer => GetComponent<Renderer>();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

		public T[] GetComponentsInChildren<T>()
		{
			if (!activeInHierarchy)
				return new T[0];
			return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();

		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		/// <summary>Calls the named method, public or not, on each MonoBehaviour of this object.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
				received |= behaviour.Call(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Renderer renderer => gameObject.renderer;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
			position += relativeTo == Space.World ? translation : rotation * translation;

		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the routine to its first yield; the frame loop steps it once a frame after that.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { routine = routine };
			coroutine.Step();
			if (!coroutine.done)
				Engine.coroutines.Add(coroutine);
			return coroutine;
		}

		/// <summary>A message that returns IEnumerator, such as Start, runs as a coroutine.</summary>
		internal bool Call(string methodName, object value)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			if (method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value }) is IEnumerator routine)
				StartCoroutine(routine);
			return true;
		}
	}

	/// <summary>A running routine. One that yields another coroutine waits until that one is done.</summary>
	public class Coroutine
	{
		internal IEnumerator routine;
		internal bool done;

		internal void Step()
		{
			if (routine.Current is Coroutine inner && !inner.done)
				return;
			done = !routine.MoveNext();
		}
	}

	/// <summary>The scene and the frame loop, as the engine runs them.</summary>
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

		/// <summary>Drops every object of the scene, as loading a level does.</summary>
		public static void Clear()
		{
			objects.Clear();
			coroutines.Clear();
			Application.isLoadingLevel = false;
		}

		/// <summary>
		/// Awake, then Start, on each enabled behaviour of an active object that has not started, then
		/// Update, then OnGUI, then one step of each coroutine. Objects switched on meanwhile wait a frame.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			MonoBehaviour[] live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToArray();
			MonoBehaviour[] starting = live.Where(b => !b.started).ToArray();
			foreach (MonoBehaviour behaviour in starting)
				behaviour.Call("Awake", null);
			foreach (MonoBehaviour behaviour in starting)
			{
				behaviour.started = true;
				behaviour.Call("Start", null);
			}
			Run(live, "Update");
			GUI.controls.Clear();
			Run(live, "OnGUI");
			GUI.click = null;
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				coroutine.Step();
				if (coroutine.done)
					coroutines.Remove(coroutine);
			}
			Time.time += deltaTime;
		}

		private static void Run(MonoBehaviour[] live, string methodName)
		{
			foreach (MonoBehaviour behaviour in live)
				if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
					behaviour.Call(methodName, null);
		}
	}
}
