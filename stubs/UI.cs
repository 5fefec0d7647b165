// Stand-in for Unity's UI package (UnityEngine.UI) and its events (UnityEngine.Events): the state that the
// scripts read and write, and the listeners that a value change calls. Nothing is drawn.
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent<T0>
	{
		event UnityAction<T0> listeners;
		public void AddListener(UnityAction<T0> call) => listeners += call;
		public void Invoke(T0 arg0) => listeners?.Invoke(arg0);
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color;
		public RectTransform rectTransform => (RectTransform)transform;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Text : Graphic
	{
		public string text;
	}

	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
		// The graphic that shows the control: the Image on the same object.
		public Image image => GetComponent<Image>();
	}

	public class Button : Selectable { }

	public class Scrollbar : Selectable
	{
		public class ScrollEvent : UnityEvent<float> { }

		public ScrollEvent onValueChanged = new ScrollEvent();
		float current;

		// A change calls the listeners.
		public float value
		{
			get => current;
			set { if (current != value) { current = value; onValueChanged.Invoke(value); } }
		}
	}
}
