// The Unity player's part: builds the scene that the scripts expect and plays its frames.
using GooglePlayGames;
using UnityEngine;
using static System.Console;

public static class Program {
	public static Camera camera;
	public static Spawner spawner;
	public static Score score;
	public static SocialHandler social;
	public static GUIText label;

	public static void Build() {
		// Centred at the origin, this box spans x from -2.2 to 2.2 and y from -3 to 3; the tests
		// find it by this name and check that hay lands inside it.
		new GameObject("gameBox").AddComponent<BoxCollider>().size = new(4.4f, 6, 0);
		camera = new GameObject("camera").AddComponent<Camera>();
		// With the stub's frustum, size 5 and aspect 0.5625 give a view of y within ±5 and x
		// within ±2.8125 around the camera.
		camera.orthographicSize = 5;
		camera.aspect = 0.5625f;
		spawner = new GameObject("spawner").AddComponent<Spawner>();
		spawner.spawnTime = 3;
		spawner.spawnDelay = 1;
		spawner.spawnPowerUpTime = 2;
		spawner.signal = Prefab("signal", "Signal");
		spawner.enemies = new[] { Prefab("wolf", "Wolf") };
		// Instantiate copies the prefab's components, so each spawned wolf carries this Wolf
		// script.
		spawner.enemies[0].AddComponent<Wolf>();
		spawner.powerUpSpeed = Prefab("powerUpSpeed", "powerUpSpeed");
		spawner.powerUpShield = Prefab("powerUpShield", "powerUpShield");
		spawner.hay = Prefab("hay", "Hay");
		GameObject board = new GameObject("score");
		board.AddComponent<tk2dTextMesh>();
		score = board.AddComponent<Score>();
		social = new GameObject("social").AddComponent<SocialHandler>();
		label = new GameObject("label").AddComponent<GUIText>();
		label.fontSize = 16;
		label.gameObject.AddComponent<fontStrecher>();
	}

	// A prefab is an asset: made as an object, then taken out of the scene.
	static GameObject Prefab(string name, string tag) {
		GameObject prefab = new GameObject(name) { tag = tag };
		prefab.AddComponent<tk2dSprite>();
		prefab.AddComponent<Renderer>().size = new(0.6f, 0.6f, 0);
		// Destroying at once drops the prefab from the scene list, so no frame updates it and tag
		// searches skip it, while Instantiate can still copy it.
		Object.Destroy(prefab);
		return prefab;
	}

	static void Print() {
		WriteLine($"{Time.time:F0} s: score {score.GetComponent<tk2dTextMesh>().text}, font {label.fontSize}, sent {social.successScore}");
		foreach (string tag in new[] { "Signal", "Wolf", "powerUpSpeed", "powerUpShield", "Hay" })
			foreach (GameObject g in GameObject.FindGameObjectsWithTag(tag)) {
				tk2dSprite s = g.GetComponent<tk2dSprite>();
				WriteLine($"  {tag} {g.transform.position} flip {s.FlipX} {s.FlipY} visible {g.renderer.IsVisibleFrom(camera)}");
			}
	}

	public static void Main(string[] args) {
		// Without an argument the account stays null, so the stub's sign-in fails and no score is
		// recorded.
		PlayGamesPlatform.Account = args.Length > 0 ? args[0] : null;
		Screen.width = 1080;
		Build();
		// 500 frames of 0.02 s play ten seconds; Print runs every 50 frames, once per simulated
		// second, and frame / 10 rounds down, so the score ends at 50.
		for (int frame = 1; frame <= 500; frame++) {
			UnityPlayer.PlayFrame(0.02f);
			score.score = frame / 10;
			if (frame % 50 == 0) Print();
		}
		social.SendScore(score.score);
		WriteLine($"{score.bannerView}\nsigned in {social.isGLogged}\nRestart:");
		spawner.Restart();
		// One more frame runs the timer that carries the report's callback, then Print shows the
		// scene after Restart.
		UnityPlayer.PlayFrame(0.02f);
		Print();
	}
}
