/*
 * Starts up the Facebook SDK, logs the player in, and shares a link. The results are shown in a
 * text field or written to the log. On Awake the SDK is initialised once, and later awakenings
 * only report app activation.
 */
using UnityEngine;
using Facebook.Unity;
using UnityEngine.UI;
using System;

public class FacebookManager : MonoBehaviour {

	// Use this for initialization

	public Text userIdText;


	private void Awake()
	{
		if (!FB.IsInitialized)
		{
			FB.Init ();


		} else {
			FB.ActivateApp ();
		}
	}
	public void LogIn()
	{

		// A null permission list requests the default read permissions. The result comes back
		// through OnLogIn.
		FB.LogInWithReadPermissions (null, OnLogIn);

	}

	private void OnLogIn(ILoginResult result)
	{
		if (FB.IsLoggedIn) 
		{
			// The token's user id is shown only when the SDK reports a logged-in session after the
			// callback.
			AccessToken token = AccessToken.CurrentAccessToken;
			userIdText.text = token.UserId;

		} else {
			Debug.Log ("Cancelled Login");
		}
	}

	public void Share()
	{
		FB.ShareLink (contentURL: new Uri("http://studio.example/game/share/"), contentTitle: "",
			contentDescription: "", photoURL: null, callback: OnShare);
	}

	private void OnShare(IShareResult result)
	{
		// A cancel or an error message takes priority. Otherwise a returned post id is logged, and
		// if there is none, plain success is logged.
		if (result.Cancelled || !String.IsNullOrEmpty (result.Error)) {
			Debug.Log ("Sharelink error: " + result.Error);

		} else if (!String.IsNullOrEmpty (result.PostId)) {
			Debug.Log (result.PostId);
		
		} else {
			Debug.Log ("Share succeded");
		}

	}

}
