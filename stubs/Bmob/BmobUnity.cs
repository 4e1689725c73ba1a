// Stand-in for the Bmob cloud SDK's client side (cn.bmob.api, cn.bmob.http, cn.bmob.response,
// cn.bmob.exception, cn.bmob.tools), written from the game's callers (src/bmob_con.cs). Each request is
// done by the local server (BmobServer.cs) and answered on the next frame through UnityEngine.Engine.Post,
// as (result, null) on success and (null, BmobException) on failure, the network being off among them.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using cn.bmob.exception;
using cn.bmob.http;
using cn.bmob.io;
using cn.bmob.response;
using cn.bmob.tools;

namespace cn.bmob.http
{
	public delegate void BmobCallback<T>(T resp, BmobException exception);
}

namespace cn.bmob.exception
{
	public class BmobException : Exception
	{
		public BmobException(string message) : base(message) { }
	}
}

namespace cn.bmob.tools
{
	public static class BmobDebug
	{
		public enum Level { TRACE, WARN }
		public static Level level = Level.WARN;
		static Action<object> printer;

		public static void Register(Action<object> print) { printer = print; }
		internal static void Log(Level at, string message)
		{
			if (printer != null && at >= level) printer("[Bmob] " + message);
		}
	}
}

namespace cn.bmob.response
{
	public class SignupCallbackData
	{
		public string objectId;
		public string createdAt;
		public override string ToString() { return JsonConvert.SerializeObject(this); }
	}

	public class CreateCallbackData
	{
		public string objectId;
		public string createdAt;
		public override string ToString() { return JsonConvert.SerializeObject(this); }
	}

	public class UpdateCallbackData
	{
		public string updatedAt;
		public override string ToString() { return JsonConvert.SerializeObject(this); }
	}

	public class EmptyCallbackData
	{
		public string msg;
		public override string ToString() { return JsonConvert.SerializeObject(this); }
	}

	public class QueryCallbackData<T> where T : BmobTable
	{
		public List<T> results;
		public BmobInt count;
		public override string ToString()
		{
			JObject o = new JObject { ["results"] = new JArray(results.Select(r => r.ToJson(true))) };
			if (count != null) o["count"] = count.Get();
			return o.ToString(Formatting.None);
		}
	}

	public class EndPointCallbackData<T>
	{
		public T data;
		public override string ToString() { return JsonConvert.SerializeObject(this); }
	}
}

namespace cn.bmob.api
{
	// The component on the bmob_con object; the game reaches every cloud call through it.
	public class BmobUnity : MonoBehaviour
	{
		public void Signup<T>(T user, BmobCallback<SignupCallbackData> callback) where T : BmobUser
		{
			Send("signup " + user.username, callback, () =>
			{
				JObject row = BmobServer.Signup(user.ToJson(false));
				return new SignupCallbackData { objectId = (string)row["objectId"], createdAt = (string)row["createdAt"] };
			});
		}

		public void Login<T>(string username, string password, BmobCallback<T> callback) where T : BmobUser, new()
		{
			Send("login " + username, callback, () =>
			{
				T user = Read<T>(BmobServer.Login(username, password));
				BmobUser.SetCurrent(user);
				return user;
			});
		}

		public void Reset(string email, BmobCallback<EmptyCallbackData> callback)
		{
			Send("requestPasswordReset " + email, callback, () =>
			{
				BmobServer.ResetPassword(email);
				return new EmptyCallbackData { msg = "ok" };
			});
		}

		public void Create(string tablename, BmobTable data, BmobCallback<CreateCallbackData> callback)
		{
			Send("create " + tablename, callback, () =>
			{
				JObject row = BmobServer.Create(tablename, data.ToJson(false), data.increments);
				return new CreateCallbackData { objectId = (string)row["objectId"], createdAt = (string)row["createdAt"] };
			});
		}

		public void Update(string tablename, string objectId, BmobTable data, BmobCallback<UpdateCallbackData> callback)
		{
			Send("update " + tablename + "/" + objectId, callback, () =>
			{
				JObject row = BmobServer.Update(tablename, objectId, data.ToJson(false), data.increments);
				return new UpdateCallbackData { updatedAt = (string)row["updatedAt"] };
			});
		}

		public void Get<T>(string tablename, string objectId, BmobCallback<T> callback) where T : BmobTable, new()
		{
			Send("get " + tablename + "/" + objectId, callback, () => Read<T>(BmobServer.Get(tablename, objectId)));
		}

		public void Find<T>(string tablename, BmobQuery query, BmobCallback<QueryCallbackData<T>> callback) where T : BmobTable, new()
		{
			Send("find " + tablename, callback, () =>
			{
				int total;
				List<JObject> rows = BmobServer.Find(tablename, query, out total);
				return new QueryCallbackData<T> { results = rows.Select(Read<T>).ToList(), count = query.count ? new BmobInt(total) : null };
			});
		}

		public void Endpoint<T>(string eMethod, BmobCallback<EndPointCallbackData<T>> callback)
		{
			Send("functions/" + eMethod, callback, () => new EndPointCallbackData<T> { data = BmobServer.Call(eMethod).ToObject<T>() });
		}

		static T Read<T>(JObject row) where T : BmobTable, new()
		{
			T t = new T();
			t.readFields(new BmobInput(row));
			return t;
		}

		// The request is done now; its answer arrives on the next frame.
		static void Send<R>(string what, BmobCallback<R> callback, Func<R> request)
		{
			// Unlike the real Bmob SDK, which sends the request over the network and calls back
			// once the cloud's reply arrives, this stub has already changed the stored rows by the
			// time the call returns. Only the callback waits for Engine.Post.
			R result = default(R);
			BmobException error = null;
			if (Application.internetReachability == NetworkReachability.NotReachable)
				error = new BmobException("network is not reachable");
			else
				try { result = request(); }
				catch (BmobException e) { error = e; }
			BmobDebug.Log(error == null ? BmobDebug.Level.TRACE : BmobDebug.Level.WARN, what + (error == null ? " ok" : " failed: " + error.Message));
			Engine.Post(() =>
			{
				if (error != null) callback(default(R), error);
				else callback(result, null);
			});
		}
	}
}
