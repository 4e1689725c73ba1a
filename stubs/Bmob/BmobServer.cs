// Stand-in for the Bmob cloud's server: a small local replacement that keeps the app's tables (users in
// "_User", GameScore, GameLog, HeiKengTable, PayTable…) as JSON files under UnityEngine.StubFolder.Path/bmob
// and runs the two cloud functions the game calls ("Version", "HeiKengTop"), written from the game's callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using cn.bmob.exception;
using cn.bmob.io;

namespace cn.bmob.http
{
	internal static class BmobServer
	{
		const string Users = "_User";
		static readonly System.Random random = new System.Random();
		static readonly string[] Own = { "objectId", "createdAt", "updatedAt" };

		static BmobException Error(int code, string message) { return new BmobException(message + " (" + code + ")"); }
		static string Now() { return DateTime.Now.ToString(BmobDate.Format, CultureInfo.InvariantCulture); }

		static string FileOf(string table)
		{
			string dir = Path.Combine(StubFolder.Path, "bmob");
			Directory.CreateDirectory(dir);
			return Path.Combine(dir, table + ".json");
		}

		static List<JObject> Load(string table)
		{
			string file = FileOf(table);
			if (!File.Exists(file)) return new List<JObject>();
			var settings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };
			return JsonConvert.DeserializeObject<JArray>(File.ReadAllText(file), settings).Cast<JObject>().ToList();
		}

		static void Save(string table, List<JObject> rows) { File.WriteAllText(FileOf(table), new JArray(rows).ToString()); }

		static JObject Row(List<JObject> rows, string table, string objectId)
		{
			JObject row = rows.FirstOrDefault(r => (string)r["objectId"] == objectId);
			if (row == null) throw Error(101, "object not found for " + table + "/" + objectId + ".");
			return row;
		}

		static long Num(JToken t, long otherwise)
		{
			return t != null && (t.Type == JTokenType.Integer || t.Type == JTokenType.Float) ? (long)t : otherwise;
		}

		static void Apply(JObject row, JObject fields, Dictionary<string, int> increments)
		{
			foreach (JProperty p in fields.Properties())
				if (!Own.Contains(p.Name)) row[p.Name] = p.Value.DeepClone();
			foreach (var inc in increments) row[inc.Key] = Num(row[inc.Key], 0) + inc.Value;
		}

		public static JObject Create(string table, JObject fields, Dictionary<string, int> increments)
		{
			List<JObject> rows = Load(table);
			string id, now = Now();
			do id = random.Next(0x10000000).ToString("x7") + random.Next(0x1000).ToString("x3");
			while (rows.Any(r => (string)r["objectId"] == id));
			JObject row = new JObject { ["objectId"] = id, ["createdAt"] = now, ["updatedAt"] = now };
			Apply(row, fields, increments);
			rows.Add(row);
			Save(table, rows);
			return row;
		}

		public static JObject Update(string table, string objectId, JObject fields, Dictionary<string, int> increments)
		{
			List<JObject> rows = Load(table);
			JObject row = Row(rows, table, objectId);
			Apply(row, fields, increments);
			row["updatedAt"] = Now();
			Save(table, rows);
			return row;
		}

		public static JObject Get(string table, string objectId) { return Row(Load(table), table, objectId); }

		// A column's value as something comparable: numbers as double, dates by their iso text.
		static IComparable Key(JToken t)
		{
			if (t == null || t.Type == JTokenType.Null) return null;
			if (t.Type == JTokenType.Integer || t.Type == JTokenType.Float) return (double)t;
			if (t.Type == JTokenType.Boolean) return (bool)t;
			if (t is JObject o && (string)o["__type"] == "Date") return (string)o["iso"];
			return t.Type == JTokenType.String ? (string)t : t.ToString(Formatting.None);
		}

		static int? Compare(JToken a, JToken b)
		{
			IComparable x = Key(a), y = Key(b);
			if (x == null || y == null || x.GetType() != y.GetType()) return null;
			return x is string s ? string.CompareOrdinal(s, (string)y) : x.CompareTo(y);
		}

		static int SortCompare(JToken a, JToken b)
		{
			IComparable x = Key(a), y = Key(b);
			if (x == null || y == null) return x == null ? (y == null ? 0 : -1) : 1;
			return Compare(a, b) ?? string.CompareOrdinal(x.GetType().Name, y.GetType().Name);
		}

		public static List<JObject> Find(string table, BmobQuery query, out int total)
		{
			IEnumerable<JObject> rows = Load(table).Where(r =>
				query.equalTo.All(c => Compare(r[c.Key], c.Value) == 0) &&
				query.greaterThan.All(c => Compare(r[c.Key], c.Value) > 0));
			if (!string.IsNullOrEmpty(query.order))
			{
				string[] columns = query.order.Split(',').Select(c => c.Trim()).ToArray();
				rows = rows.OrderBy(r => r, Comparer<JObject>.Create((a, b) =>
				{
					foreach (string c in columns)
					{
						int r = SortCompare(a[c.TrimStart('-')], b[c.TrimStart('-')]);
						if (r != 0) return c.StartsWith("-") ? -r : r;
					}
					return 0;
				}));
			}
			List<JObject> all = rows.ToList();
			total = all.Count;
			IEnumerable<JObject> page = all.Take(query.limit < 0 ? 100 : Math.Min(query.limit, 1000));
			if (query.keys != null)
				page = page.Select(r => new JObject(Own.Concat(query.keys).Distinct().Where(k => r[k] != null).Select(k => new JProperty(k, r[k]))));
			return page.ToList();
		}

		static string Hash(string password)
		{
			return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(password ?? ""))).ToLowerInvariant();
		}

		public static JObject Signup(JObject fields)
		{
			string name = (string)fields["username"], password = (string)fields["password"], email = (string)fields["email"];
			if (string.IsNullOrEmpty(name)) throw Error(200, "username is required.");
			if (string.IsNullOrEmpty(password)) throw Error(201, "password is required.");
			List<JObject> users = Load(Users);
			if (users.Any(u => (string)u["username"] == name)) throw Error(202, "username '" + name + "' already taken.");
			if (string.IsNullOrEmpty(email)) fields.Remove("email");
			else if (!Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$")) throw Error(301, "email '" + email + "' is not a valid email address.");
			else if (users.Any(u => (string)u["email"] == email)) throw Error(203, "email '" + email + "' already taken.");
			fields["password"] = Hash(password); // kept hashed, never sent back
			return Create(Users, fields, new Dictionary<string, int>());
		}

		public static JObject Login(string username, string password)
		{
			JObject user = Load(Users).FirstOrDefault(u => (string)u["username"] == username);
			if (user == null || (string)user["password"] != Hash(password)) throw Error(101, "username or password incorrect.");
			user.Remove("password");
			return user;
		}

		// The reset mail goes to the stand-ins' folder (bmob/mail.txt) instead of a mail server.
		public static void ResetPassword(string email)
		{
			JObject user = string.IsNullOrEmpty(email) ? null : Load(Users).FirstOrDefault(u => (string)u["email"] == email);
			if (user == null) throw Error(205, "no user found with email '" + email + "'.");
			File.AppendAllText(Path.Combine(StubFolder.Path, "bmob", "mail.txt"),
				Now() + " to " + email + ": password reset for user '" + (string)user["username"] + "'" + Environment.NewLine);
		}

		public static JObject Call(string function)
		{
			switch (function)
			{
				case "Version": return Version();
				case "HeiKengTop": return HeiKengTop();
				// Only these two names answer here, and any other name fails with code 404; the
				// real Bmob cloud runs whichever cloud functions were deployed for the app.
				default: throw Error(404, "cloud function '" + function + "' not found.");
			}
		}

		// The version settings (markers the client cuts out) are kept in Bmob/Version.txt next to the program.
		static JObject Version()
		{
			string file = new[] { Path.Combine(AppContext.BaseDirectory, "Bmob", "Version.txt"), Path.Combine(AppContext.BaseDirectory, "Version.txt") }
				.FirstOrDefault(File.Exists);
			if (file == null) throw Error(141, "cloud function 'Version' failed: Bmob/Version.txt not found.");
			string[] lines = File.ReadAllLines(file).Where(l => !l.StartsWith("#")).ToArray();
			return new JObject { ["results"] = string.Join("\n", lines).Trim() };
		}

		// The pond competition's ranking: the HeiKengTable rows uploaded yesterday, for each pond
		// (level_HK 1-5 = levels 120-124) the five heaviest, ties to the fastest; "results" is the JSON text.
		static JObject HeiKengTop()
		{
			DateTime today = DateTime.Today, created;
			string[] shown = { "objectId", "playerName", "level_HK", "fishnum_HK", "weight_HK", "timeSpend_HK", "GCObject", "IsGetBonus", "createdAt" };
			List<JObject> rows = Load("HeiKengTable").Where(r => DateTime.TryParse((string)r["createdAt"], CultureInfo.InvariantCulture,
				DateTimeStyles.None, out created) && created >= today.AddDays(-1) && created < today).ToList();
			JArray results = new JArray();
			for (int level = 1; level <= 5; level++)
				foreach (JObject r in rows.Where(r => Num(r["level_HK"], 0) == level)
					.OrderByDescending(r => Num(r["weight_HK"], 0)).ThenBy(r => Num(r["timeSpend_HK"], long.MaxValue)).Take(5))
					results.Add(new JObject(shown.Where(k => r[k] != null).Select(k => new JProperty(k, r[k]))));
			return new JObject { ["results"] = results.ToString(Formatting.None) };
		}
	}
}
