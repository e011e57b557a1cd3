// Stand-in for the Facebook Graph API behind FB.API: the scores and achievements the game posts
// are kept in memory per user; GET reads answer from them (and permissions from the access token),
// DELETE removes them. Replies have the Graph's shapes ({"data":[...]}, {"success":true}).
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
	internal static class Graph
	{
		// user id -> { "user": {id, name}, "score": long }
		static readonly Dictionary<string, Dictionary<string, object>> scores = new Dictionary<string, Dictionary<string, object>>();
		// user id -> achievement urls, in the order posted
		static readonly Dictionary<string, List<string>> achievements = new Dictionary<string, List<string>>();

		public static Result Call(string query, HttpMethod method, IDictionary<string, string> formData)
		{
			// Arguments come from the query string and from the form; the path is "/node[/edge]".
			Dictionary<string, string> args = new Dictionary<string, string>();
			string path = query;
			int mark = query.IndexOf('?');
			if (mark >= 0)
			{
				path = query.Substring(0, mark);
				foreach (string pair in query.Substring(mark + 1).Split('&'))
				{
					int eq = pair.IndexOf('=');
					if (eq > 0)
						args[Uri.UnescapeDataString(pair.Substring(0, eq))] = Uri.UnescapeDataString(pair.Substring(eq + 1));
				}
			}
			if (formData != null)
			{
				foreach (KeyValuePair<string, string> pair in formData)
					args[pair.Key] = pair.Value;
			}

			string[] parts = path.Trim('/').Split('/');
			string node = parts[0];
			string edge = parts.Length > 1 ? parts[1] : "";
			if (node == "me")
			{
				if (!FB.IsLoggedIn)
					return Result.Failed("An active access token must be used to query information about the current user.");
				node = AccessToken.CurrentAccessToken.UserId;
			}

			if (node == "app" && edge == "scores" && method == HttpMethod.GET)
			{
				// Every stored score is listed, ranked highest first, while the Graph's app scores
				// edge gives only the signed-in user and friends who play the game.
				List<Dictionary<string, object>> all = new List<Dictionary<string, object>>(scores.Values);
				all.Sort((a, b) => ((long)b["score"]).CompareTo((long)a["score"]));
				return List(new List<object>(all));
			}

			if (edge == "")
			{
				if (method == HttpMethod.GET)
					return new Result(User(node));
			}
			else if (edge == "scores")
			{
				switch (method)
				{
				case HttpMethod.GET:
					List<object> own = new List<object>();
					if (scores.ContainsKey(node))
						own.Add(scores[node]);
					return List(own);
				// A score is stored for any node with no check of the token's permissions, which
				// the Graph API asks for before a score may be published.
				case HttpMethod.POST:
					long score;
					if (!args.ContainsKey("score") || !long.TryParse(args["score"], out score))
						return Result.Failed("(#100) Param score must be an integer");
					scores[node] = new Dictionary<string, object>() { { "user", User(node) }, { "score", score } };
					return Success();
				case HttpMethod.DELETE:
					scores.Remove(node);
					return Success();
				}
			}
			else if (edge == "achievements")
			{
				if (!achievements.ContainsKey(node))
					achievements[node] = new List<string>();
				List<string> urls = achievements[node];
				switch (method)
				{
				case HttpMethod.GET:
					List<object> data = new List<object>();
					foreach (string url in urls)
					{
						data.Add(new Dictionary<string, object>() {
							{ "from", User(node) },
							{ "data", new Dictionary<string, object>() { { "achievement", new Dictionary<string, object>() { { "url", url } } } } }
						});
					}
					return List(data);
				case HttpMethod.POST:
				case HttpMethod.DELETE:
					if (!args.ContainsKey("achievement"))
						return Result.Failed("(#100) Param achievement must be a valid URL");
					urls.Remove(args["achievement"]);
					if (method == HttpMethod.POST)
						urls.Add(args["achievement"]);
					return Success();
				}
			}
			else if (edge == "permissions" && method == HttpMethod.GET)
			{
				List<object> data = new List<object>();
				if (FB.IsLoggedIn && AccessToken.CurrentAccessToken.UserId == node)
				{
					foreach (string permission in AccessToken.CurrentAccessToken.Permissions)
						data.Add(new Dictionary<string, object>() { { "permission", permission }, { "status", "granted" } });
				}
				return List(data);
			}
			return Result.Failed("Unsupported " + method + " request: " + query);
		}

		// The user's id and name: the signed-in user's from FB's settings, others from their posted scores.
		static Dictionary<string, object> User(string id)
		{
			if (FB.IsLoggedIn && AccessToken.CurrentAccessToken.UserId == id)
				return new Dictionary<string, object>() { { "id", id }, { "name", FB.UserName } };
			if (scores.ContainsKey(id))
				return (Dictionary<string, object>)scores[id]["user"];
			return new Dictionary<string, object>() { { "id", id } };
		}

		static Result List(List<object> data)
		{
			return new Result(new Dictionary<string, object>() { { "data", data } });
		}

		static Result Success()
		{
			return new Result(new Dictionary<string, object>() { { "success", true } });
		}
	}
}
