// Stand-in for Unity's UnityEngine.UI and UnityEngine.Events, not Unity: UI parts hold their state
// and draw nothing; events call their listeners.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase
	{
		/// <summary>A copy without listeners, as Instantiate makes for runtime listeners.</summary>
		internal abstract UnityEventBase fresh();
	}

	public class UnityEvent : UnityEventBase
	{
		private readonly List<UnityAction> _listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { _listeners.Add(call); }
		public void RemoveListener(UnityAction call) { _listeners.Remove(call); }
		/// <summary>
		/// Only listeners added in code run here. Unity's Invoke also calls the persistent
		/// listeners set in the editor.
		/// </summary>
		public void Invoke() { foreach (UnityAction call in _listeners.ToArray()) call(); }
		internal override UnityEventBase fresh() { return (UnityEventBase) System.Activator.CreateInstance(GetType()); }
	}

	public abstract class UnityEvent<T0> : UnityEventBase
	{
		private readonly List<UnityAction<T0>> _listeners = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) { _listeners.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in _listeners.ToArray()) call(arg0); }
		internal override UnityEventBase fresh() { return (UnityEventBase) System.Activator.CreateInstance(GetType()); }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Scrollbar : MonoBehaviour
	{
		public class ScrollEvent : UnityEvent<float> { }

		private float _value;

		public ScrollEvent onValueChanged = new ScrollEvent();

		/// <summary>Setting a new value calls the onValueChanged listeners.</summary>
		public float value
		{
			get { return _value; }
			set
			{
				value = value < 0 ? 0 : value > 1 ? 1 : value;
				if (_value == value) return;
				_value = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class LayoutElement : MonoBehaviour
	{
		public bool ignoreLayout;
	}
}
