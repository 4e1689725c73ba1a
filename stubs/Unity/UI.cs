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

	public abstract class UnityEventBase
	{
		[NonSerialized] internal readonly List<Delegate> calls = new List<Delegate>();

		/// <summary>Instantiate: the listeners whose target (a component, or a lambda's captured objects) lies
		/// inside the cloned tree go with the clone, bound to its counterpart; the others are dropped.</summary>
		internal void CopyListeners(UnityEventBase from, Dictionary<Object, Object> map)
		{
			foreach (var d in from.calls)
			{
				object target = Rebind(d.Target, map);
				if (target != null) calls.Add(Delegate.CreateDelegate(d.GetType(), target, d.Method));
			}
		}

		static object Rebind(object target, Dictionary<Object, Object> map)
		{
			if (target is Object o) return map.TryGetValue(o, out var n) ? n : null;
			if (target == null || !target.GetType().IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute), false)) return null;
			var fields = target.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			if (!fields.Any(f => f.GetValue(target) is Object) || fields.Any(f => f.GetValue(target) is Object v && !map.ContainsKey(v))) return null;
			object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(target.GetType());
			foreach (var f in fields) f.SetValue(copy, f.GetValue(target) is Object v ? map[v] : f.GetValue(target));
			return copy;
		}
	}

	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) => calls.Add(call);
		/// <summary>Calls each listener; what one throws is logged, as Unity does, and the rest still run.</summary>
		public void Invoke() { foreach (UnityAction l in calls.ToList()) Engine.Guard(() => l()); }
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) => calls.Add(call);
		public void Invoke(T0 arg) { foreach (UnityAction<T0> l in calls.ToList()) Engine.Guard(() => l(arg)); }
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
