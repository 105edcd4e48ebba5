using System;
using UnityEngine;


public class GooglePlayInit : MonoBehaviour {

	private static Action<bool> ob;

	// Use this for initialization
	void Start () {

		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;

		// Activate the Google Play Games platform
		GooglePlayGames.PlayGamesPlatform.Activate();

		Social.localUser.Authenticate ( ( bool success ) => {
			Debug.Log("logged in");
		});

		// Authenticate runs asynchronously, so this can still log false even when the login later
		// succeeds.
		Debug.Log(Social.localUser.authenticated);
	}

	
	// Update is called once per frame
	void Update () {
		
	}
}
