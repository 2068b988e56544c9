// Service and device stand-ins of Unity's API:
// - Social: a sign-in and achievements/leaderboard stand-in (no game service here): the sign-in
//   succeeds, reported achievements and scores are kept for this run and listed when shown.
// - WWW: real HTTP through .NET's HttpClient.
// - AndroidJavaClass/AndroidJavaObject/AndroidJNI: no Android here; each call is logged with its
//   arguments and answers a default value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile { string userName { get; } string id { get; } }
	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
	}
	public interface IAchievement
	{
		string id { get; set; }
		double percentCompleted { get; set; }
		bool completed { get; }
	}
}

namespace UnityEngine.SocialPlatforms.Impl { }

namespace UnityEngine
{
	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public string userName { get { return "Player"; } }
			public string id { get { return "local"; } }
			public bool authenticated { get; private set; }
			public void Authenticate(Action<bool> callback)
			{
				Debug.Log("Social: Authenticate -> signed in");
				authenticated = true;
				if (callback != null) callback(true);
			}
		}
		class Achievement : IAchievement
		{
			public string id { get; set; }
			public double percentCompleted { get; set; }
			public bool completed { get { return percentCompleted >= 100.0; } }
		}

		static readonly LocalUser s_User = new LocalUser();
		static readonly List<Achievement> s_Achievements = new List<Achievement>();
		static readonly Dictionary<string, long> s_Scores = new Dictionary<string, long>();

		public static ILocalUser localUser { get { return s_User; } }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log("Social: ReportProgress(" + achievementID + ", " + progress + ")" + (s_User.authenticated ? "" : " -> not signed in"));
			if (s_User.authenticated)
			{
				Achievement a = s_Achievements.Find(x => x.id == achievementID);
				if (a == null) s_Achievements.Add(a = new Achievement { id = achievementID });
				a.percentCompleted = Math.Max(a.percentCompleted, progress);
			}
			if (callback != null) callback(s_User.authenticated);
		}
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("Social: ReportScore(" + score + ", " + board + ")" + (s_User.authenticated ? "" : " -> not signed in"));
			if (s_User.authenticated)
			{
				long best;
				if (!s_Scores.TryGetValue(board, out best) || score > best) s_Scores[board] = score;
			}
			if (callback != null) callback(s_User.authenticated);
		}
		public static void LoadAchievements(Action<IAchievement[]> callback)
		{
			Debug.Log("Social: LoadAchievements -> " + s_Achievements.Count);
			if (callback != null) callback(s_Achievements.ToArray());
		}
		public static void ShowAchievementsUI()
		{
			var parts = s_Achievements.ConvertAll(a => a.id + " " + a.percentCompleted + "%");
			Debug.Log("Social: achievements [" + string.Join(", ", parts) + "]");
		}
		public static void ShowLeaderboardUI()
		{
			var parts = new List<string>();
			foreach (var kv in s_Scores) parts.Add(kv.Key + " " + kv.Value);
			Debug.Log("Social: leaderboard [" + string.Join(", ", parts) + "]");
		}
	}

	/// <summary>HTTP through HttpClient. A coroutine that yields it resumes once the answer is in.</summary>
	public sealed class WWW : IDisposable
	{
		/// <summary>
		/// Requests fail after ten seconds, and the exception message then becomes the error;
		/// Unity's WWW has no such timeout.
		/// </summary>
		static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task m_Task;
		string m_Text = "", m_Error;
		byte[] m_Bytes = new byte[0];

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, byte[] postData) : this(url, postData, null) { }
		public WWW(string url, byte[] postData, Hashtable headers)
		{
			this.url = url;
			Debug.Log("WWW: " + (postData == null ? "GET " : "POST ") + url + (postData == null ? "" : " (" + postData.Length + " bytes)"));
			var req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
			if (postData != null)
			{
				req.Content = new ByteArrayContent(postData);
				req.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
			}
			if (headers != null)
				foreach (DictionaryEntry h in headers)
				{
					string k = h.Key.ToString(), v = Convert.ToString(h.Value);
					if (req.Content != null && k.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
					{
						req.Content.Headers.Remove(k);
						req.Content.Headers.TryAddWithoutValidation(k, v);
					}
					else req.Headers.TryAddWithoutValidation(k, v);
				}
			m_Task = Send(req);
		}
		async Task Send(HttpRequestMessage req)
		{
			try
			{
				using (HttpResponseMessage res = await s_Client.SendAsync(req))
				{
					m_Bytes = await res.Content.ReadAsByteArrayAsync();
					m_Text = System.Text.Encoding.UTF8.GetString(m_Bytes);
					if (!res.IsSuccessStatusCode) m_Error = (int)res.StatusCode + " " + res.ReasonPhrase;
				}
			}
			catch (Exception e) { m_Error = e.InnerException != null ? e.InnerException.Message : e.Message; }
		}
		internal bool WaitDone() { m_Task.Wait(); return true; }

		public string url { get; private set; }
		public bool isDone { get { return m_Task.IsCompleted; } }
		public string error { get { WaitDone(); return m_Error; } }
		public string text { get { WaitDone(); return m_Text; } }
		public byte[] bytes { get { WaitDone(); return m_Bytes; } }
		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
		/// <summary>
		/// Does nothing here, so a request that is still running goes on and fills the fields; in
		/// Unity, Dispose aborts the download.
		/// </summary>
		public void Dispose() { }
	}

	public class AndroidJavaObject : IDisposable
	{
		protected readonly string m_ClassName;
		public AndroidJavaObject(string className, params object[] args)
		{
			m_ClassName = className;
			if (GetType() == typeof(AndroidJavaObject)) Debug.Log("Android: new " + className + "(" + Join(args) + ")");
		}
		internal AndroidJavaObject(string className, bool quiet) { m_ClassName = className; }
		static string Join(object[] args)
		{
			return args == null ? "" : string.Join(", ", Array.ConvertAll(args, a => Convert.ToString(a)));
		}
		/// <summary>
		/// Calls typed as AndroidJavaObject answer a new quiet object named "Class.method" rather
		/// than null, so chained calls on it keep logging instead of throwing. Every other type
		/// gets default(T), for example 0 or null.
		/// </summary>
		static T Default<T>(string name)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(name, true);
			return default(T);
		}
		public void Call(string methodName, params object[] args) { Debug.Log("Android: " + m_ClassName + "." + methodName + "(" + Join(args) + ")"); }
		public T Call<T>(string methodName, params object[] args) { Call(methodName, args); return Default<T>(m_ClassName + "." + methodName); }
		public void CallStatic(string methodName, params object[] args) { Debug.Log("Android: " + m_ClassName + "." + methodName + "(" + Join(args) + ")"); }
		public T CallStatic<T>(string methodName, params object[] args) { CallStatic(methodName, args); return Default<T>(m_ClassName + "." + methodName); }
		public T GetStatic<T>(string fieldName) { return Default<T>(m_ClassName + "." + fieldName); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className, true) { }
	}

	public static class AndroidJNI
	{
		public static int AttachCurrentThread() { return 0; }
	}
}
