/*
 * Posts the player's score to a Facebook feed. Awake disables the component until FB.Init calls
 * SetInit, and pauses or resumes game time as Facebook hides or shows the game. StandardPost logs
 * in with publish permission when needed. FeedCallback posts only if that login succeeded,
 * otherwise showing an Android toast.
 */
using UnityEngine;

public class Facebook_Script : MonoBehaviour {

	private const string FB_APP_ID = "YOUR_FACEBOOK_APP_ID";

	void Awake() {
		this.enabled = false;
		FB.Init(SetInit, OnHideUnity, null);
	}

	void Update() {}

	private static void FeedCallback(FBResult result) {

		if (FB.IsLoggedIn) {
			PostOnWall();
		} else {
			GestoreAndroid.Toast("Connection Problem"); 
		}
	}

	private void SetInit() {
		Debug.Log("SetInit");
		this.enabled = true;
	}
	
	private void OnHideUnity(bool isGameShown) {
		Debug.Log("OnHideUnity");

		if (!isGameShown) {
						Time.timeScale = 0;
				} else {
						Time.timeScale = 1;
				}
	}

	public static void StandardPost() {
		if (FB.IsInitialized) {
				if (!FB.IsLoggedIn) {
						FB.Login ("publish_actions", FeedCallback);
				} else {
						PostOnWall ();
				}
		}else {
			GestoreAndroid.Toast("You are not logged in!"); 
		}
	}


	private static void PostOnWall() {
		
		// The description combines the last score with the saved best score.
		FB.Feed(
			link:"https://play.google.com/store/apps/details?id=com.lannodor.deathrun3d",
			linkName: "Death Run 3D" ,
			linkCaption:"How long will you survive?",
			linkDescription:"I just scored " + Menu_GUI.punteggio + ".\nMy record is "+SecurePlayerPrefs.GetInt(Keys.best)+ ".\nCan YOU beat it?",
			picture: "http://oi57.tinypic.com/33f9f83.jpg"
			);
	}

}
