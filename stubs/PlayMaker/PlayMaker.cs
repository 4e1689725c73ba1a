// Stand-in for PlayMaker (HutongGames.PlayMaker): the PlayMakerFSM component, its Fsm (events are
// recorded and logged; the graphs themselves are engine assets and are not run) and the FSM variables
// (local ones per FSM, global ones shared by all FSMs), which are made on first lookup and keep values.
using System;
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;

public class PlayMakerFSM : MonoBehaviour
{
	[NonSerialized] private Fsm fsm;
	public Fsm Fsm { get { return fsm ?? (fsm = new Fsm(this)); } }
	public FsmVariables FsmVariables { get { return Fsm.Variables; } }
}

namespace HutongGames.PlayMaker
{
	public class Fsm
	{
		private readonly PlayMakerFSM owner;
		internal readonly FsmVariables Variables = new FsmVariables();
		public readonly List<string> Events = new List<string>();   // every event received, in order
		public string LastEvent { get; private set; }

		internal Fsm(PlayMakerFSM owner) { this.owner = owner; }

		public void Event(string fsmEventName)
		{
			Events.Add(fsmEventName);
			LastEvent = fsmEventName;
			Debug.Log("PlayMakerFSM " + (owner ? owner.name : "?") + ": event \"" + fsmEventName + "\"");
		}

		public FsmBool GetFsmBool(string varName) { return Variables.GetFsmBool(varName); }
	}

	public class FsmVariables
	{
		public static FsmVariables GlobalVariables { get; } = new FsmVariables();

		private readonly Dictionary<string, FsmFloat> floats = new Dictionary<string, FsmFloat>();
		private readonly Dictionary<string, FsmInt> ints = new Dictionary<string, FsmInt>();
		private readonly Dictionary<string, FsmBool> bools = new Dictionary<string, FsmBool>();

		public FsmFloat FindFsmFloat(string name) { return Get(floats, name); }
		public FsmInt GetFsmInt(string name) { return Get(ints, name); }
		internal FsmBool GetFsmBool(string name) { return Get(bools, name); }

		private static T Get<T>(Dictionary<string, T> vars, string name) where T : new()
		{
			T v;
			if (!vars.TryGetValue(name, out v)) vars[name] = v = new T();
			return v;
		}
	}

	public class FsmFloat { public float Value { get; set; } }
	public class FsmBool { public bool Value { get; set; } }
	public class FsmInt
	{
		public int Value { get; set; }
		// as in PlayMaker: makes a new, unnamed variable holding the value
		public static implicit operator FsmInt(int value) { return new FsmInt { Value = value }; }
	}
}
