// Stand-in for the Facebook SDK for Unity (a sign-in service, not rebuilt): it opens no connection.
// The login dialog completes as the user whose id is in FB_USER_ID, and is cancelled when that is unset;
// ShareLink prints the link and answers a completed share with no post id.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
	public delegate void FacebookDelegate<T> (T result);

	public interface IResult
	{
		bool Cancelled { get; }
		string Error { get; }
	}

	public interface ILoginResult : IResult { }

	public interface IShareResult : IResult
	{
		string PostId { get; }
	}

	class Result : ILoginResult, IShareResult
	{
		public bool Cancelled { get; set; }
		public string Error => null;
		public string PostId => null;
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; private set; }
		public string UserId { get; private set; }

		internal static void LogIn (string userId) => CurrentAccessToken = new AccessToken { UserId = userId };
	}

	public static class FB
	{
		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn => AccessToken.CurrentAccessToken != null;

		public static void Init () => IsInitialized = true;

		public static void ActivateApp () { }

		public static void LogInWithReadPermissions (IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			var userId = Environment.GetEnvironmentVariable ("FB_USER_ID");
			if (!string.IsNullOrEmpty (userId)) AccessToken.LogIn (userId);
			callback (new Result { Cancelled = string.IsNullOrEmpty (userId) });
		}

		public static void ShareLink (Uri contentURL = null, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
		{
			Console.WriteLine ("share " + contentURL);
			callback?.Invoke (new Result ());
		}
	}
}
