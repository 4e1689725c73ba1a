// Stand-in for the Umeng analytics SDK for Unity (namespace Umeng, class GA): each call the game makes
// is logged with its arguments; nothing is sent anywhere.
using UnityEngine;

namespace Umeng
{
	public static class GA
	{
		public enum BonusSource { Source2 = 2, Source3 = 3, Source4 = 4, Source5 = 5, Source6 = 6, Source7 = 7 }

		public static void Event(string eventId, string label) { Log("Event", eventId, label); }
		public static void ProfileSignIn(string userId) { Log("ProfileSignIn", userId); }
		public static void SetUserLevel(int level) { Log("SetUserLevel", level); }
		public static void Bonus(double coin, BonusSource source) { Log("Bonus", coin, source); }
		public static void Pay(double cash, int source, double coin) { Log("Pay", cash, source, coin); }

		private static void Log(string call, params object[] args)
		{
			Debug.Log("Umeng GA." + call + "(" + string.Join(", ", args) + ")");
		}
	}
}
