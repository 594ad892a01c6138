// Stand-in for Unity's UI widgets (UnityEngine.UI) and events (UnityEngine.Events).
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveListener(UnityAction call) { listeners.Remove(call); }

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray()) call();
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color { get; set; } = Color.white;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
	}

	public class Text : Graphic
	{
		public string text { get; set; } = string.Empty;
	}

	public class Selectable : Behaviour
	{
		Image targetImage;

		public bool interactable { get; set; } = true;

		/// <summary>The Image on the same object, added with it where the scene has none.</summary>
		public Image image
		{
			get { return targetImage ?? (targetImage = GetComponent<Image>() ?? gameObject.AddComponent<Image>()); }
			set { targetImage = value; }
		}

		public bool IsInteractable() { return interactable; }
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}

	public class Slider : Selectable
	{
		/// <summary>
		/// Unlike Unity's Slider, which clamps value between minValue and maxValue (0 and 1 by
		/// default), this stub stores any float unchanged.
		/// </summary>
		public float value { get; set; }
	}

	public class Toggle : Selectable
	{
		public bool isOn { get; set; } = true;
	}
}
