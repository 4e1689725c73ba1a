/*
 * Stand-in for Unity's UI components (not Unity itself): Text, Image, Button with onClick, Toggle
 * with onValueChanged and ToggleGroup, Slider, Scrollbar, and UnityEvent. They keep the state the
 * game sets and reads; nothing is drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		[NonSerialized] readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) => listeners.Add(call);
		public void RemoveAllListeners() => listeners.Clear();
		/// <summary>Calls each listener; what one throws is logged, as Unity does, and the rest still run.</summary>
		public void Invoke() { foreach (var l in listeners.ToList()) Engine.Guard(() => l()); }
	}

	public class UnityEvent<T0>
	{
		[NonSerialized] readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) => listeners.Add(call);
		public void Invoke(T0 arg) { foreach (var l in listeners.ToList()) Engine.Guard(() => l(arg)); }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		[NonSerialized] public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class ToggleGroup : Behaviour
	{
		internal IEnumerable<Toggle> Toggles() =>
			Engine.roots.ToList().SelectMany(r => r.Tree()).SelectMany(g => g.components.OfType<Toggle>()).Where(t => t.group == this && !t.destroyed);
	}

	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool> { }
		[NonSerialized] public ToggleEvent onValueChanged = new ToggleEvent();
		bool on;
		ToggleGroup toggleGroup;

		/// <summary>onValueChanged fires only on a change; in a group, turning one on turns the others off.</summary>
		public bool isOn
		{
			get => on;
			set
			{
				if (on == value) return;
				on = value;
				if (value && toggleGroup != null)
					foreach (var t in toggleGroup.Toggles().ToList())
						if (t != this) t.isOn = false;
				onValueChanged.Invoke(value);
			}
		}

		public ToggleGroup group { get => toggleGroup; set => toggleGroup = value; }
	}

	public class Slider : Selectable
	{
		public float value;
	}

	public class Scrollbar : Selectable { }
}
