// Stand-in for the Facebook SDK's FB class (Facebook.Unity): Init answers at once, log-in signs in
// a local user, FB.API keeps what the game posts in memory (Graph.cs), and dialogs (app requests,
// feed shares) are recorded in FB.Dialogs, logged and answered.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	/// <summary>
	/// Answers each call at once, with no network; IsLoggedIn only checks that a token is set, and
	/// log-in makes one for UserId.
	/// </summary>
	public static class FB
	{
		// Plain settings: the app and the local user that log-in signs in.
		public static string AppId = "local-app";
		public static string UserId = "local-user";
		public static string UserName = "Local User";

		// Every dialog the game opened, in order: "dialog" names it, the other keys are its arguments.
		public static readonly List<Dictionary<string, object>> Dialogs = new List<Dictionary<string, object>>();

		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

		/// <summary>
		/// Unlike the SDK's Init, which finishes later, onInitComplete runs before Init returns;
		/// onHideUnity and authResponse are ignored.
		/// </summary>
		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
		{
			IsInitialized = true;
			Debug.Log("FB.Init app " + AppId);
			if (onInitComplete != null)
				onInitComplete();
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			LogIn(permissions, callback);
		}

		public static void LogInWithPublishPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			LogIn(permissions, callback);
		}

		/// <summary>
		/// No log-in dialog is shown, so the player cannot cancel, and every permission asked for
		/// is granted.
		/// </summary>
		static void LogIn(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			AccessToken token = AccessToken.CurrentAccessToken;
			if (token == null || token.UserId != UserId)
				token = new AccessToken("token-" + UserId, UserId);
			if (permissions != null)
			{
				foreach (string permission in permissions)
				{
					if (!token.permissions.Contains(permission))
						token.permissions.Add(permission);
				}
			}
			AccessToken.CurrentAccessToken = token;
			Debug.Log("FB log-in: " + UserId + " (" + string.Join(",", token.permissions) + ")");
			Result result = new Result(new Dictionary<string, object>() {
				{ "user_id", token.UserId },
				{ "access_token", token.TokenString },
				{ "permissions", new List<object>(token.permissions) }
			});
			if (callback != null)
				callback(result);
		}

		public static void LogOut()
		{
			Debug.Log("FB log-out");
			AccessToken.CurrentAccessToken = null;
		}

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
		{
			Result result = Graph.Call(query, method, formData);
			Debug.Log("FB.API " + method + " " + query + " -> " + result);
			if (callback != null)
				callback(result);
		}

		/// <summary>
		/// filters, excludeIds and maxRecipients are ignored, and the request is answered as sent
		/// to "to".
		/// </summary>
		public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
		{
			Dictionary<string, object> dialog = Record("AppRequest");
			dialog["message"] = message;
			dialog["to"] = to != null ? new List<object>(to) : new List<object>();
			dialog["data"] = data;
			dialog["title"] = title;
			Debug.Log("FB.AppRequest " + new Result(dialog).RawResult);
			Result result = new Result(new Dictionary<string, object>() {
				{ "request", Dialogs.Count.ToString() },
				{ "to", dialog["to"] }
			});
			if (callback != null)
				callback(result);
		}

		public static void FeedShare(string toId = "", Uri link = null, string linkName = "", string linkCaption = "", string linkDescription = "", Uri picture = null, string mediaSource = "", FacebookDelegate<IShareResult> callback = null)
		{
			Dictionary<string, object> dialog = Record("FeedShare");
			dialog["toId"] = toId;
			dialog["link"] = link != null ? link.ToString() : null;
			dialog["linkName"] = linkName;
			dialog["linkCaption"] = linkCaption;
			dialog["linkDescription"] = linkDescription;
			dialog["picture"] = picture != null ? picture.ToString() : null;
			dialog["mediaSource"] = mediaSource;
			Debug.Log("FB.FeedShare " + new Result(dialog).RawResult);
			Result result = new Result(new Dictionary<string, object>() {
				{ "postId", UserId + "_" + Dialogs.Count }
			});
			if (callback != null)
				callback(result);
		}

		static Dictionary<string, object> Record(string name)
		{
			Dictionary<string, object> dialog = new Dictionary<string, object>();
			dialog["dialog"] = name;
			dialog["from"] = IsLoggedIn ? AccessToken.CurrentAccessToken.UserId : null;
			Dialogs.Add(dialog);
			return dialog;
		}
	}
}
