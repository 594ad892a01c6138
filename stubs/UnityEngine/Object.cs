// Stand-in for the Unity engine's object model: Object (with Unity's destroyed-equals-null),
// GameObject, Component, Behaviour, MonoBehaviour with its coroutines, Transform and RectTransform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class Object
	{
		static int nextId;
		readonly int id = ++nextId;
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public int GetInstanceID() { return id; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
		public override int GetHashCode() { return id; }
		public override string ToString() { return name; }

		/// <summary>Removes a GameObject with its children, or a component from its object.</summary>
		public static void Destroy(Object obj)
		{
			// Takes effect at once, unlike Unity, which destroys the object only after the current
			// frame's updates.
			if (IsNull(obj)) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray())
					Destroy(child.gameObject);
				go.transform.SetParent(null);
				foreach (Component c in go.components)
					c.destroyed = true;
				World.objects.Remove(go);
			}
			else if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
			}
			obj.destroyed = true;
		}

		/// <summary>Keeps an object, with its children, across scene loads; a child is first taken to the root.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (IsNull(go)) return;
			go.transform.SetParent(null);
			go.keptOnLoad = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keptOnLoad;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			World.objects.Add(this);
			// Unity gives a new GameObject a plain Transform.
			AddComponent<RectTransform>();
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Neither this nor Behaviour.enabled sends OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			components.Add(c);
			BlankScene.Fill(c);
			// Awake runs even on an inactive object, and no OnEnable follows, unlike Unity.
			if (c is MonoBehaviour mb) mb.Message("Awake");
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		/// <summary>An active, live object of that name.</summary>
		public static GameObject Find(string name)
		{
			return World.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine(this, routine);
			World.coroutines.Add(co);
			co.MoveNext();
			return co;
		}

		/// <summary>Starts the named method of this component, private ones too.</summary>
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = World.FindMethod(GetType(), methodName);
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}

		internal void Message(string method)
		{
			World.FindMethod(GetType(), method)?.Invoke(this, null);
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		/// <summary>
		/// Kept apart from the parent, so moving a parent leaves its children where they are,
		/// unlike Unity.
		/// </summary>
		public Vector3 position { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
		public Quaternion rotation { get; set; }

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		/// <summary>The way the object's y axis points: Unity's rotation order, z, then x, then y.</summary>
		public Vector3 up
		{
			get
			{
				Vector3 e = eulerAngles * (Mathf.PI / 180f);
				float x = -Mathf.Sin(e.z), y = Mathf.Cos(e.z);
				float z = y * Mathf.Sin(e.x);
				y *= Mathf.Cos(e.x);
				return new Vector3(x * Mathf.Cos(e.y) + z * Mathf.Sin(e.y), y, -x * Mathf.Sin(e.y) + z * Mathf.Cos(e.y));
			}
		}

		public Transform parent { get { return parentTransform; } set { SetParent(value); } }

		public void SetParent(Transform newParent)
		{
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
		}
	}

	/// <summary>Every object's transform, as on a UI canvas; the anchored position is the position's x and y.</summary>
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

		public Vector2 anchoredPosition
		{
			get { return position; }
			set { position = new Vector3(value.x, value.y, position.z); }
		}

		public Rect rect
		{
			get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); }
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A running coroutine: resumed each frame after Update, or once its wait is over.</summary>
	public class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		float resumeAt;
		int frame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal void Step()
		{
			if (done) return;
			if (owner == null) { done = true; return; }
			// A coroutine on an inactive object waits here, unlike Unity, which stops it when the
			// object is deactivated.
			if (frame != Time.frameCount && Time.time + 1e-4f >= resumeAt && owner.gameObject.activeInHierarchy) MoveNext();
		}

		internal void MoveNext()
		{
			frame = Time.frameCount;
			if (!routine.MoveNext()) { done = true; return; }
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			// Any other yield, a Coroutine included, resumes the next frame, unlike Unity, which
			// waits for a yielded coroutine to end.
			resumeAt = wait == null ? 0f : Time.time + wait.seconds;
		}
	}
}
