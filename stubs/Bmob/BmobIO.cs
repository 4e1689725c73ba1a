// Stand-in for the Bmob cloud SDK (cn.bmob.io): the table, user, value and query types, written from
// the game's callers (src/bmob_con.cs). A table object goes out through its own write(BmobOutput) and
// comes back through readFields(BmobInput); the rows themselves live in cn.bmob.http.BmobServer.
using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace cn.bmob.io
{
	public class BmobInt
	{
		readonly int value;
		internal BmobInt(int value) { this.value = value; }
		public int Get() { return value; }
		public static implicit operator BmobInt(int value) { return new BmobInt(value); }
		public override string ToString() { return value.ToString(CultureInfo.InvariantCulture); }
	}

	public class BmobBoolean
	{
		internal readonly bool value;
		internal BmobBoolean(bool value) { this.value = value; }
		public override string ToString() { return value ? "true" : "false"; }
	}

	public class BmobDate
	{
		internal const string Format = "yyyy-MM-dd HH:mm:ss";
		internal readonly DateTime value;
		internal BmobDate(DateTime value) { this.value = value; }
		public static implicit operator BmobDate(DateTime value) { return new BmobDate(value); }
		public override string ToString() { return value.ToString(Format, CultureInfo.InvariantCulture); }
	}

	// What a table object writes: column -> JSON value; null values are not sent.
	public class BmobOutput
	{
		internal readonly JObject fields = new JObject();
		internal BmobOutput() { }

		public void Put<T>(string key, T value)
		{
			if (value != null) fields[key] = ToToken(value);
		}

		internal static JToken ToToken(object v)
		{
			switch (v)
			{
				case null: return JValue.CreateNull();
				case BmobInt i: return new JValue(i.Get());
				case BmobBoolean b: return new JValue(b.value);
				case BmobDate d: return new JObject { ["__type"] = "Date", ["iso"] = d.ToString() };
				case JToken t: return t;
				default: return JToken.FromObject(v);
			}
		}
	}

	// What a table object reads back from a stored row; a missing column reads as null.
	public class BmobInput
	{
		readonly JObject row;
		internal BmobInput(JObject row) { this.row = row; }

		JToken At(string key)
		{
			JToken t = row[key];
			return t == null || t.Type == JTokenType.Null ? null : t;
		}

		public string getString(string key)
		{
			JToken t = At(key);
			return t == null ? null : t.Type == JTokenType.String ? (string)t : t.ToString(Formatting.None);
		}

		public BmobInt getInt(string key)
		{
			JToken t = At(key);
			return t != null && (t.Type == JTokenType.Integer || t.Type == JTokenType.Float) ? new BmobInt((int)t) : null;
		}

		public BmobBoolean getBoolean(string key)
		{
			JToken t = At(key);
			return t != null && t.Type == JTokenType.Boolean ? new BmobBoolean((bool)t) : null;
		}

		public BmobDate getDate(string key)
		{
			JToken t = At(key);
			string iso = t is JObject o ? (string)o["iso"] : t?.Type == JTokenType.String ? (string)t : null;
			DateTime d;
			return iso != null && DateTime.TryParse(iso, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? new BmobDate(d) : null;
		}
	}

	public abstract class BmobTable
	{
		public string objectId { get; set; }
		public string createdAt { get; set; }
		public string updatedAt { get; set; }
		internal readonly Dictionary<string, int> increments = new Dictionary<string, int>();

		// Atomic counter: the server adds amount to the stored column (a new row starts at amount).
		public void Increment(string column, int amount)
		{
			int had;
			increments.TryGetValue(column, out had);
			increments[column] = had + amount;
		}

		public virtual void readFields(BmobInput input)
		{
			objectId = input.getString("objectId");
			createdAt = input.getString("createdAt");
			updatedAt = input.getString("updatedAt");
		}

		// all: also the server's own columns (for showing the object, not for sending it).
		public virtual void write(BmobOutput output, bool all)
		{
			if (!all) return;
			output.Put("objectId", objectId);
			output.Put("createdAt", createdAt);
			output.Put("updatedAt", updatedAt);
		}

		internal JObject ToJson(bool all)
		{
			BmobOutput o = new BmobOutput();
			write(o, all);
			return o.fields;
		}

		public override string ToString() { return ToJson(true).ToString(Formatting.None); }
	}

	public class BmobUser : BmobTable
	{
		public string username { get; set; }
		public string password { get; set; }
		public string email { get; set; }

		static BmobUser current;
		public static BmobUser CurrentUser { get { return current; } }
		internal static void SetCurrent(BmobUser user) { current = user; }
		public static void LogOut() { current = null; }

		public override void readFields(BmobInput input)
		{
			base.readFields(input);
			username = input.getString("username");
			email = input.getString("email");
		}

		public override void write(BmobOutput output, bool all)
		{
			base.write(output, all);
			output.Put("username", username);
			output.Put("password", password);
			output.Put("email", email);
		}
	}

	public class BmobQuery
	{
		internal readonly List<KeyValuePair<string, JToken>> equalTo = new List<KeyValuePair<string, JToken>>();
		internal readonly List<KeyValuePair<string, JToken>> greaterThan = new List<KeyValuePair<string, JToken>>();
		internal string order;
		internal int limit = -1;
		internal bool count;
		internal string[] keys;

		public BmobQuery WhereEqualTo(string column, object value)
		{
			equalTo.Add(new KeyValuePair<string, JToken>(column, BmobOutput.ToToken(value)));
			return this;
		}

		public BmobQuery WhereGreaterThan(string column, object value)
		{
			greaterThan.Add(new KeyValuePair<string, JToken>(column, BmobOutput.ToToken(value)));
			return this;
		}

		// "a,-b": ascending a, then descending b.
		public BmobQuery OrderBy(string columns) { order = columns; return this; }
		public BmobQuery Limit(int n) { limit = n; return this; }
		public BmobQuery Count() { count = true; return this; }
		public BmobQuery Select(params string[] columns) { keys = columns; return this; }
	}
}
