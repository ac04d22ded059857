/*
 * Loads a top banner ad on start and mirrors the public score into the attached text mesh.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class Score : MonoBehaviour {

	public int score;
	private float sizeNew;
	public BannerView bannerView;
	private float difference = 1f;

	// Use this for initialization
	void Start () {
		bannerView = new BannerView("ca-app-pub-0000000000000000/0000000000", AdSize.Banner, AdPosition.Top);

		AdRequest request = new AdRequest.Builder ().Build ();
		bannerView.LoadAd (request);
	}

	void Awake(){

	}



	// Update is called once per frame
	void Update () {

		// Runs every frame, so score changes appear on the next frame.
		this.GetComponent<tk2dTextMesh> ().text = "" + score;
				
	}
}
