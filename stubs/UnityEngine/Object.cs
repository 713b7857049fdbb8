// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and the
// coroutine yields. Unity is the game's host and cannot run here; this keeps a plain scene of live
// objects, copies prefabs on Instantiate and calls the game's Awake and message methods by name as Unity
// does. The frame loop that calls Start/Update/LateUpdate and resumes coroutines is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string m_Name = string.Empty;

		internal bool m_Destroyed;

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> copies = new Dictionary<object, object>();
			GameObject copy = CopyTree(source, copies);
			copy.name = source.name + "(Clone)";

			foreach (KeyValuePair<object, object> pair in copies)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields(pair.Key, pair.Value, copies);
				}
			}
			foreach (object made in copies.Values)
			{
				MonoBehaviour behaviour = made as MonoBehaviour;
				if (behaviour != null && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.CallAwake();
				}
			}
			return original is GameObject ? copy : (Object)copies[original];
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			Transform transform = copy is GameObject ? ((GameObject)copy).transform : ((Component)copy).transform;
			transform.position = position;
			transform.rotation = rotation;
			return copy;
		}

		private static GameObject CopyTree(GameObject source, Dictionary<object, object> copies)
		{
			GameObject copy = new GameObject(source.name);
			copy.m_ActiveSelf = source.m_ActiveSelf;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;

			foreach (Component component in source.m_Components)
			{
				if (!(component is Transform))
				{
					Component made = (Component)Activator.CreateInstance(component.GetType(), true);
					copy.Attach(made);
					copies[component] = made;
				}
			}
			foreach (Transform child in source.transform.m_Children.ToArray())
			{
				CopyTree(child.gameObject, copies).transform.SetParentKeepLocal(copy.transform);
			}
			return copy;
		}

		private static void CopyFields(object source, object copy, Dictionary<object, object> copies)
		{
			for (Type type = source.GetType(); type != null && type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(source);
					object mapped;
					if (value != null && copies.TryGetValue(value, out mapped))
					{
						value = mapped;
					}
					field.SetValue(copy, value);
				}
			}
		}

		public static void Destroy(Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject != null)
			{
				gameObject.LeaveScene(true);
				gameObject.transform.SetParentKeepLocal(null);
			}
			else if (obj is Component)
			{
				Component component = (Component)obj;
				component.m_Destroyed = true;
				component.gameObject.m_Components.Remove(component);
			}
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject gameObject in Engine.s_Objects)
			{
				if (gameObject.activeInHierarchy)
				{
					foreach (Component component in gameObject.m_Components)
					{
						if (type.IsInstanceOfType(component))
						{
							return component;
						}
					}
				}
			}
			return null;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		private readonly Transform m_Transform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			m_Transform = new Transform();
			Attach(m_Transform);
			Engine.s_Objects.Add(this);
		}

		/// <summary>An object holding the primitive's mesh and a renderer that draws it.</summary>
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject primitive = new GameObject(type.ToString());
			primitive.AddComponent<MeshFilter>().mesh = new Mesh();
			primitive.AddComponent<MeshRenderer>();
			return primitive;
		}

		public Transform transform
		{
			get { return m_Transform; }
		}

		public bool activeSelf
		{
			get { return m_ActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get { return m_ActiveSelf && (m_Transform.parent == null || m_Transform.parent.gameObject.activeInHierarchy); }
		}

		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public void SetActive(bool value)
		{
			bool waking = value && !m_ActiveSelf;
			m_ActiveSelf = value;
			if (waking && activeInHierarchy)
			{
				AwakeTree();
			}
		}

		/// <summary>Runs Awake at once when the object is active, else once it becomes active, as Unity does.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null && activeInHierarchy)
			{
				behaviour.CallAwake();
			}
			return component;
		}

		private void AwakeTree()
		{
			foreach (Component component in m_Components.ToArray())
			{
				if (component is MonoBehaviour)
				{
					((MonoBehaviour)component).CallAwake();
				}
			}
			foreach (Transform child in m_Transform.m_Children.ToArray())
			{
				if (child.gameObject.m_ActiveSelf)
				{
					child.gameObject.AwakeTree();
				}
			}
		}

		internal void Attach(Component component)
		{
			component.m_GameObject = this;
			m_Components.Add(component);
			if (component is MonoBehaviour)
			{
				Engine.s_Behaviours.Add((MonoBehaviour)component);
			}
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component component in m_Components)
			{
				T found = component as T;
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		public T GetComponentInChildren<T>() where T : class
		{
			if (!activeInHierarchy)
			{
				return null;
			}
			T found = GetComponent<T>();
			foreach (Transform child in m_Transform.m_Children)
			{
				if (found != null)
				{
					break;
				}
				found = child.gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		/// <summary>Calls the method of that name, with no arguments, on every behaviour of this object.</summary>
		public void SendMessage(string methodName)
		{
			foreach (Component component in m_Components.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null)
				{
					behaviour.Call(methodName);
				}
			}
		}

		/// <summary>Takes this object and its children out of the scene, destroyed or kept as a prefab.</summary>
		internal void LeaveScene(bool destroyed)
		{
			m_Destroyed = destroyed;
			Engine.s_Objects.Remove(this);
			foreach (Component component in m_Components)
			{
				component.m_Destroyed = destroyed;
				if (component is MonoBehaviour)
				{
					Engine.s_Behaviours.Remove((MonoBehaviour)component);
				}
			}
			foreach (Transform child in m_Transform.m_Children)
			{
				child.gameObject.LeaveScene(destroyed);
			}
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject
		{
			get { return m_GameObject; }
		}

		public Transform transform
		{
			get { return m_GameObject.transform; }
		}

		public override string name
		{
			get { return m_GameObject.name; }
			set { m_GameObject.name = value; }
		}

		public Animation animation
		{
			get { return m_GameObject.animation; }
		}

		public Renderer renderer
		{
			get { return m_GameObject.renderer; }
		}

		public T GetComponent<T>() where T : class
		{
			return m_GameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		private static Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
		private bool m_Awoken;
		internal bool m_Started;

		internal bool isActiveAndEnabled
		{
			get { return enabled && !m_Destroyed && gameObject.activeInHierarchy; }
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(this, routine);
			coroutine.Advance();
			return coroutine;
		}

		internal void CallAwake()
		{
			if (!m_Awoken)
			{
				m_Awoken = true;
				Call("Awake");
			}
		}

		/// <summary>Calls a message method (public or private, here or in a base class) as Unity does.</summary>
		internal void Call(string methodName)
		{
			Type type = GetType();
			string key = type.FullName + "." + methodName;
			MethodInfo method;
			if (!s_Methods.TryGetValue(key, out method))
			{
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				s_Methods[key] = method;
			}
			if (method != null)
			{
				IEnumerator routine = method.Invoke(this, null) as IEnumerator;
				if (routine != null)
				{
					StartCoroutine(routine);
				}
			}
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	/// <summary>A running coroutine: resumed by Engine.Step when what it waits for is over.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		private readonly MonoBehaviour m_Owner;
		private readonly IEnumerator m_Routine;
		private int m_ResumeFrame;
		private double m_ResumeTime;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_Owner = owner;
			m_Routine = routine;
		}

		internal bool IsDue
		{
			get { return Engine.FrameCount >= m_ResumeFrame && Engine.s_Time + 1e-4 >= m_ResumeTime; }
		}

		internal bool IsOwnerGone
		{
			get { return m_Owner.m_Destroyed; }
		}

		internal void Advance()
		{
			if (!m_Routine.MoveNext())
			{
				Engine.s_Coroutines.Remove(this);
				return;
			}
			WaitForSeconds wait = m_Routine.Current as WaitForSeconds;
			m_ResumeFrame = Engine.FrameCount + 1;
			m_ResumeTime = wait != null ? Engine.s_Time + wait.m_Seconds : 0;
			if (!Engine.s_Coroutines.Contains(this))
			{
				Engine.s_Coroutines.Add(this);
			}
		}
	}
}
