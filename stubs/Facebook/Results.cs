// Stand-in for the Facebook SDK (Facebook.Unity): the result, delegate and token types the game's
// callbacks receive. Results are made by FB from its own in-memory state.
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace Facebook.Unity
{
	public delegate void InitDelegate();

	public delegate void HideUnityDelegate(bool isUnityShown);

	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod
	{
		GET,
		POST,
		DELETE
	}

	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
		string RawResult { get; }
		IDictionary<string, object> ResultDictionary { get; }
	}

	public interface IGraphResult : IResult
	{
	}

	public interface IShareResult : IResult
	{
	}

	public interface IAppRequestResult : IResult
	{
	}

	public interface ILoginResult : IResult
	{
		AccessToken AccessToken { get; }
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; }

		public string TokenString { get; private set; }
		public string UserId { get; private set; }
		public IEnumerable<string> Permissions { get { return permissions; } }

		internal readonly List<string> permissions = new List<string>();

		internal AccessToken(string tokenString, string userId)
		{
			TokenString = tokenString;
			UserId = userId;
		}
	}

	// One result type answers every call. ResultDictionary holds what MiniJSON would give for
	// RawResult (Dictionary<string, object>, List<object>, long, string, bool).
	internal class Result : IGraphResult, IShareResult, IAppRequestResult, ILoginResult
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		public string Error { get; private set; }
		/// <summary>
		/// Cancelled is never set here, so every result reports false, unlike the SDK, where a
		/// login or share dialog the user closes comes back cancelled.
		/// </summary>
		public bool Cancelled { get; private set; }
		public string RawResult { get; private set; }
		public IDictionary<string, object> ResultDictionary { get; private set; }
		public AccessToken AccessToken { get; private set; }

		public Result(Dictionary<string, object> data)
		{
			ResultDictionary = data;
			RawResult = JsonSerializer.Serialize(data, options);
			AccessToken = AccessToken.CurrentAccessToken;
		}

		public static Result Failed(string error)
		{
			Result result = new Result(new Dictionary<string, object>() { { "error", new Dictionary<string, object>() { { "message", error } } } });
			result.Error = error;
			return result;
		}

		public override string ToString()
		{
			return Error != null ? "Error: " + Error : RawResult;
		}
	}
}
