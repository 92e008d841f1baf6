using UnityEngine;
using GooglePlayGames;
using System;


public class Google_Play : MonoBehaviour {

	static Action<bool> ce;
	// Use this for initialization
	void Start () {
		PlayGamesPlatform.DebugLogEnabled = false;
		// Activate makes Play Games the Social platform before Authenticate runs. The sign-in
		// result is ignored.
		PlayGamesPlatform.Activate ();
		Social.localUser.Authenticate((bool success) => {});
	}
	// Update is called once per frame
	void Update () {
	}
}
