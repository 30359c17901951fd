// Stand-in for Unity 4's engine (not Unity's code): objects, components and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Models engine objects: each GameObject adds itself to Engine.objects when built and keeps
	/// its own component list, starting with a Transform. Components reach their owner's transform
	/// and sibling components through gameObject. MonoBehaviour hands coroutines and repeating
	/// invokes to Engine.
	/// </summary>
	public class Object
	{
		public string name { get; set; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Any original that is not a GameObject throws InvalidCastException here, unlike
			// Unity, which also clones components.
			GameObject copy = Engine.Copy((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj) => Engine.Destroy(obj as GameObject);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public Light light => GetComponent<Light>();

		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
		public static GameObject FindWithTag(string tag) => Engine.objects.Find(o => o.tag == tag);

		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				Engine.Send(c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Collider collider => gameObject.collider;
		public Renderer renderer => gameObject.renderer;
		public Light light => gameObject.light;
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);

		internal Component CopyFor(GameObject owner)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public enum Space { World, Self }

	public sealed class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			// This stub ignores the parent's scale, unlike Unity, whose world position also scales
			// localPosition by the parent's scale.
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value.normalized : (Quaternion.Inverse(parent.rotation) * value).normalized;
		}

		public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
			position = position + (relativeTo == Space.World ? translation : rotation * translation);

		public void Translate(float x, float y, float z, Space relativeTo = Space.Self) => Translate(new Vector3(x, y, z), relativeTo);

		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(new Vector3(xAngle, yAngle, zAngle));
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message) => Engine.Out.WriteLine(message);

		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, due = Engine.time + time, rate = repeatRate });

		public void CancelInvoke(string methodName) => Engine.timers.RemoveAll(t => t.owner == this && t.method == methodName);
	}
}
