/*
 * Signs in to Google Play Games on start and reports leaderboard scores, storing each asynchronous
 * result in public flags.
 */
using UnityEngine;
using GooglePlayGames;


public class SocialHandler : MonoBehaviour {

	public bool isGLogged;
	public bool isFBLogged;
	public bool successScore;
	// Use this for initialization
	void Start () {
		GoogleLogin ();
	}

	public void GoogleLogin(){
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate ();
		Social.localUser.Authenticate ((bool success) => {
				
			if (success) {
				isGLogged = true;
			} else {
				isGLogged=false;

			}
		});
	}

	public void SendScore(int score){
		// Cleared first so callers read false until the report's callback confirms success.
		successScore = false;
		Social.ReportScore (score, "YOUR_LEADERBOARD_ID", (bool success) => {
			successScore = success;
		});
	}

	// Update is called once per frame
	void Update () {
	
	}
}
