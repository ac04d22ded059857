/*
 * Checks the scripts by rebuilding Program's scene on the stub engine and stepping it in
 * quarter-second frames. Begin wipes the scene, timers, started set and clock before Build, so
 * each test starts at time 0. Statics such as PlayGamesPlatform.Account and best are not reset and
 * carry over between tests.
 */
using GoogleMobileAds.Api;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using static Program;

// One class, so that the tests of the stand-in's one scene run one at a time.
public class Tests {

	static void Begin() {
		UnityPlayer.Clear();
		Build();
	}

	static void Play(float seconds) {
		// Plays seconds * 4 frames, so Play(1.25f) runs five frames and ends 1.25 s later.
		for (int i = 0; i < seconds * 4; i++) UnityPlayer.PlayFrame(0.25f);
	}

	static GameObject[] Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);

	static int PowerUps() => Tagged("powerUpSpeed").Length + Tagged("powerUpShield").Length;

	[Fact]
	public void IsVisibleFromTestsTheBoxAgainstTheView() {
		Begin();
		Renderer r = new GameObject("r").AddComponent<Renderer>();
		r.size = new(1, 1, 0);
		r.transform.position = new(0, 5.2f, 0);
		// A 1 by 1 box at y 5.2 reaches down to 4.7, inside the view's ±5; at x 3.5 its left edge
		// 3.0 lies past the half width 2.8125.
		Assert.True(r.IsVisibleFrom(camera));
		r.transform.position = new(3.5f, 0, 0);
		Assert.False(r.IsVisibleFrom(camera));
	}

	[Fact]
	public void FontFollowsScreenWidth() {
		Begin();
		Screen.width = 1664;
		// No frame has run yet, so this is the 16 that Build set.
		int first = label.fontSize;
		Play(0.25f);
		Assert.Equal(first * 10, label.fontSize);
	}

	[Fact]
	public void ScoreLoadsTopBannerAndShowsScore() {
		Begin();
		Play(0.25f);
		Assert.True(score.bannerView.loaded);
		Assert.Equal(AdPosition.Top, score.bannerView.position);
		score.score = 7;
		Play(0.25f);
		Assert.Equal("7", score.GetComponent<tk2dTextMesh>().text);
	}

	[Fact]
	public void SocialHandlerSignsInAndReportsOnlyWithAnAccount() {
		PlayGamesPlatform.Account = null;
		Begin();
		Play(0.25f);
		Assert.False(social.isGLogged);
		social.SendScore(3);
		// The stub answers a report through a timer, so a frame must pass before successScore can
		// change.
		Play(0.25f);
		Assert.False(social.successScore);
		PlayGamesPlatform.Account = "player";
		social.GoogleLogin();
		Assert.True(social.isGLogged);
		social.SendScore(42);
		Play(0.25f);
		Assert.True(social.successScore);
		Assert.Equal(42, PlayGamesPlatform.best["YOUR_LEADERBOARD_ID"]);
	}

	[Fact]
	public void MarkerThenWolfCrossesAndBothGo() {
		Begin();
		Play(1.25f);
		GameObject marker = Assert.Single(Tagged("Signal"));
		Vector3 at = marker.transform.position;
		bool top = marker.GetComponent<tk2dSprite>().FlipY;
		Assert.Equal(top ? 2.6f : -3.8f, at.y);
		Assert.Empty(Tagged("Wolf"));
		Play(1);
		GameObject wolf = Assert.Single(Tagged("Wolf"));
		// The wolf starts at the marker's x, at y ±7, beyond the camera's ±5 view.
		Assert.Equal(new Vector3(at.x, top ? 7 : -7, 0), wolf.transform.position);
		Assert.Equal(top, wolf.GetComponent<tk2dSprite>().FlipX);
		Assert.Equal("wolf", wolf.renderer.sortingLayerName);
		Assert.Same(spawner.transform, wolf.transform.parent);
		Play(4);
		Assert.Equal(0, wolf.transform.position.y);
		Play(4);
		Assert.DoesNotContain(wolf, Tagged("Wolf"));
		Assert.DoesNotContain(marker, Tagged("Signal"));
	}

	[Fact]
	public void OnePowerUpAndOneHayAtATimeInsideTheBox() {
		Begin();
		Play(2.25f);
		Bounds box = GameObject.Find("gameBox").GetComponent<BoxCollider>().bounds;
		Vector3 hay = Assert.Single(Tagged("Hay")).transform.position;
		Assert.InRange(hay.x, box.min.x, box.max.x);
		Assert.InRange(hay.y, box.min.y, box.max.y);
		Play(4);
		Assert.Equal(1, PowerUps());
		Assert.Single(Tagged("Hay"));
		// With both flags set, the next two seconds bring a second power-up and a second hay.
		spawner.isPUUsed = spawner.isHayUsed = true;
		Play(2);
		Assert.Equal(2, PowerUps());
		Assert.Equal(2, Tagged("Hay").Length);
	}

	[Fact]
	public void RestartClearsAndStartsLoopsFromFirstDelays() {
		Begin();
		Play(5.25f);
		spawner.Restart();
		Assert.Empty(Tagged("Wolf"));
		Assert.Empty(Tagged("Hay"));
		Assert.Equal(0, PowerUps());
		// Hay and a marker return within the first second after Restart, a power-up only in the
		// second.
		Play(1);
		Assert.Single(Tagged("Hay"));
		Assert.Single(Tagged("Signal"));
		Assert.Equal(0, PowerUps());
		Play(1);
		Assert.Equal(1, PowerUps());
	}
}
