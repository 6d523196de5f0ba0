// A plain stand-in of the Unity engine's objects, with only what src/ calls; it renders nothing.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only GameObjects can be cloned here, and any other Object fails the cast, while Unity's
		/// Instantiate also takes a component and copies its whole GameObject.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = ((GameObject)original).Clone(null);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static void Destroy(Object obj) => Destroy(obj, 0);
		public static void Destroy(Object obj, float t) => Engine.doomed.Add((obj, Engine.now + t));
		internal Object Copy() => (Object)MemberwiseClone();
		public override string ToString() => name;
	}

	public class GameObject : Object
	{
		public string tag;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public Renderer renderer => GetComponent<Renderer>();
		public T GetComponent<T>() where T : Component => components.Find(c => c is T) as T;
		/// <summary>
		/// Any tag string is accepted in this stub, and one that no object has gives null; Unity
		/// throws for a tag not defined in the project.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Engine.scene.Find(g => g.tag == tag);
		public void SendMessage(string methodName) => SendMessage(methodName, null);

		/// <summary>
		/// A method that no component has is skipped in silence, whereas Unity by default logs an
		/// error when a message finds no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				(c as MonoBehaviour)?.Call(methodName, value);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = components.FindAll(c => c is T).ConvertAll(c => (T)c);
			foreach (Transform child in transform.children)
				found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name) { tag = tag };
			copy.components = components.ConvertAll(c => (Component)c.Copy());
			foreach (Component c in copy.components)
			{
				c.gameObject = copy;
				if (c is Renderer r) r.material = (Material)r.material.Copy();
			}
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.children = new List<Transform>();
			copy.transform.parentTransform = parent;
			parent?.children.Add(copy.transform);
			foreach (Transform child in transform.children)
				child.gameObject.Clone(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Renderer renderer => GetComponent<Renderer>();
		public Animation animation => GetComponent<Animation>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(string methodName) => Call(methodName, null);

		// A method that returns IEnumerator runs to its first yield, then on once a frame.
		internal void Call(string methodName, object value)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			object result = method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
			if (result is IEnumerator routine && routine.MoveNext()) Engine.coroutines.Add((this, routine));
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform == null ? value : parentTransform.rotation.Inverse() * (value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : parentTransform.rotation.Inverse() * value;
		}

		// Setting it keeps the world position and rotation.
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

		public Vector3 forward => rotation * new Vector3(0, 0, 1);
		public void Rotate(Vector3 eulers) => localRotation *= Quaternion.Euler(eulers);
	}
}
