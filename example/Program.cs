/*
 * The host: does what the Unity player would do and no more. It starts the stand-in engine, which
 * loads scene 0 through the game's start, runs frames, and reads typed commands from standard input,
 * one a line, that stand for taps and for the PlayMaker graphs' calls:
 *   OBJECT METHOD [ARG]   send METHOD to the object named OBJECT (ARG: int, float, string, or the
 *                         name of a GameObject where the method takes one). What the graphs and
 *                         taps did to engine objects: `OBJECT SetActive true|false` (inactive ones
 *                         too), `OBJECT click` (an interactable Button's onClick, or Toggle flipped).
 *                         What only the phone or the pay SDK calls back is refused (see Refused)
 *   wait SECONDS          run frames for that long
 *   text NAME             print the Text of the shown object named NAME or at the path A/B/C
 *   type NAME [TEXT]      the keyboard: TEXT typed into the input field that shows in the Text named NAME
 *   quit                  end
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static int Main()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		Engine.Boot();
		Engine.RunFor(0.5f);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			if (line == "quit") break;
			if (line.StartsWith("wait ")) { Engine.RunFor(float.Parse(line.Substring(5), CultureInfo.InvariantCulture)); continue; }
			if (line.StartsWith("text "))
			{
				var go = GameObject.Find(line.Substring(5));
				Console.WriteLine(go == null ? "(no such object)" : go.GetComponent<Text>().text);
				continue;
			}
			if (line.StartsWith("type "))
			{
				string[] w = line.Substring(5).Split(new[] { ' ' }, 2);
				var go = Lookup(w[0]);
				if (go == null) Console.WriteLine("(no such object)"); else go.GetComponent<Text>().text = w.Length > 1 ? w[1] : "";
				continue;
			}
			Send(line.Split(' '));
			Engine.Frame();
		}
		Console.WriteLine("quit");
		return 0;
	}

	// The callbacks of a paid order: only the phone's side or the pay SDK calls them, never a player.
	static readonly string[] Refused = { "A2UorderId", "A2Uquery", "Succeed", "Fail", "Result", "IAPExternalCall", "PayCallback" };

	// A shown object by name or path first, else a hidden one by name (a closed panel); creates nothing.
	static GameObject Lookup(string name) => GameObject.Find(name) ?? Engine.FindAny(name);

	// Object names may hold spaces ("yu obj"): take the longest name that is an object with that method.
	static void Send(string[] words)
	{
		for (int k = words.Length - 1; k >= 1; k--)
		{
			string objectName = string.Join(" ", words.Take(k)), method = words[k];
			string arg = k + 1 < words.Length ? string.Join(" ", words.Skip(k + 1)) : null;
			var go = Lookup(objectName);
			if (go == null) continue;
			if (Refused.Contains(method) || method == "adddiamendPay" && go.GetComponent<FishingGame>() != null)
			{
				Console.WriteLine("(refused: " + method + " is called back by the phone or the pay SDK after a paid order, not by a player)");
				return;
			}
			if (method == "SetActive" && arg != null) { go.SetActive(bool.Parse(arg)); return; }
			if (method == "click" && arg == null && (go.GetComponents<Button>().Length > 0 || go.GetComponents<Toggle>().Length > 0))
			{
				var toggle = go.GetComponents<Toggle>().FirstOrDefault();
				if (!(toggle != null ? toggle.interactable : go.GetComponent<Button>().interactable)) Console.WriteLine("(not interactable)");
				else if (toggle != null) toggle.isOn = !toggle.isOn;
				else go.GetComponent<Button>().onClick.Invoke();
				return;
			}
			MethodInfo m = null;
			foreach (var c in go.GetComponents<MonoBehaviour>())
			{
				m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
				if (m != null) break;
			}
			if (m == null) continue;
			if (arg == null) { go.SendMessage(method); return; }
			var type = m.GetParameters()[0].ParameterType;
			object value = type == typeof(int) ? int.Parse(arg) : type == typeof(float) ? float.Parse(arg, CultureInfo.InvariantCulture)
				: type == typeof(GameObject) ? Lookup(arg) : (object)arg;
			go.SendMessage(method, value);
			return;
		}
		Console.WriteLine("(no object has that method: " + string.Join(" ", words) + ")");
	}
}
