/*
 * Shows a warning marker in a random column at the top or bottom edge on a repeating timer, then
 * one second later sends a random enemy from that side across the screen, and drops power-ups and
 * hay inside the gameBox collider's bounds. Signal and Spawn share randX and ran, so each enemy
 * follows the latest marker. Restart clears spawned objects and restarts the repeating timers.
 */
using UnityEngine;


public class Spawner : MonoBehaviour {

	public float spawnTime;
	public float spawnDelay;
	public float spawnPowerUpTime;
	public GameObject[] enemies;
	public GameObject signal;
	public GameObject powerUpSpeed;
	public GameObject powerUpShield;
	public GameObject hay;
	
	private int randX;
	private int ran;
	private int lastRandX;
	private GameObject insSignal;
	private GameObject insWolf;
	private BoxCollider moveBound;
	public bool isPUUsed = true;
	private bool isPUSpawn;
	public bool isHayUsed = true;

	private float[] ySign = {-1.0f,1.0f};
	private bool[] flip = {true,false};
	/// <summary>
	/// Eight column x positions, 0.6 apart and symmetric about zero; randX indexes this array for
	/// both the marker and the enemy.
	/// </summary>
	private float[] xPlace ={-2.1f,-1.5f,-0.9f,-0.3f,0.3f,0.9f,1.5f,2.1f};
	private bool firstSpawn = true;

	// Use this for initialization
	void Start () {
		// Must resolve before PowerUp and Hay first run, because both read its bounds.
		moveBound = GameObject.Find ("gameBox").GetComponent<BoxCollider>();
		InvokeRepeating ("Signal", spawnDelay, spawnTime);
		InvokeRepeating ("PowerUp", spawnPowerUpTime, spawnPowerUpTime);
		InvokeRepeating ("Hay", 1f, 2f);

	}
	
	public void Restart(){
		CancelInvoke ("Signal");
		// Cancelling the pending Spawn keeps a wolf from appearing after its marker is destroyed.
		CancelInvoke ("Spawn");
		Destroy (insSignal);
		GameObject[] gos = GameObject.FindGameObjectsWithTag ("Wolf");
		if (gos.Length > 0) {
						for (int i=0; i<gos.Length; i++) {
								Destroy (gos [i]);
						}
				}
		InvokeRepeating ("Signal", spawnDelay, spawnTime);

		CancelInvoke ("PowerUp");
		GameObject[] pup = GameObject.FindGameObjectsWithTag ("powerUpSpeed");
		if (pup.Length > 0) {
			for (int i=0; i<pup.Length; i++) {
				Destroy (pup [i]);
			}
		}
		GameObject[] puh = GameObject.FindGameObjectsWithTag ("powerUpShield");
		if (puh.Length > 0) {
			for (int i=0; i<puh.Length; i++) {
				Destroy (puh [i]);
			}
		}
		// Setting the flag true lets the restarted timer place a fresh item on its first tick.
		isPUUsed = true;
		InvokeRepeating ("PowerUp", spawnPowerUpTime, spawnPowerUpTime);

		CancelInvoke ("Hay");
		GameObject[] hayG = GameObject.FindGameObjectsWithTag ("Hay");
		if (hayG.Length > 0) {
			for (int i=0; i<hayG.Length; i++) {
				Destroy (hayG [i]);
			}
		}
		isHayUsed = true;
		InvokeRepeating ("Hay", 1f, 2f);
	}
	void Hay(){
		GameObject obj = null;
		Vector3 boundMin = moveBound.bounds.min;
		Vector3 boundMax = moveBound.bounds.max;
		Vector3 posHay = Vector3.zero;
		
		// After one spawn the flag stays false, so no more hay appears until other code sets it
		// true again.
		if (isHayUsed) {
			obj = Instantiate (hay) as GameObject;
			posHay = new Vector3 (Random.Range (boundMin.x,boundMax.x), Random.Range (boundMin.y,boundMax.y),0f);
			obj.transform.position = posHay;
			obj.transform.parent = this.gameObject.transform;
			isHayUsed = false;
		}
	}

	void PowerUp(){
		GameObject obj = null;
		Vector3 boundMin = moveBound.bounds.min;
		Vector3 boundMax = moveBound.bounds.max;
		Vector3 powerUpPos = Vector3.zero;
		
		if (isPUUsed) {
						// Integer Random.Range excludes the max and gives 0 or 1, so obj is always
						// assigned.
						switch (Random.Range(0,2)) {

						case 0:
								obj = Instantiate (powerUpSpeed) as GameObject;
								break;
						case 1:
								obj = Instantiate (powerUpShield) as GameObject;
								break;
						}
						powerUpPos = new Vector3 (Random.Range (boundMin.x,boundMax.x), Random.Range (boundMin.y,boundMax.y),0f);
						obj.transform.position = powerUpPos;
						obj.transform.parent = this.gameObject.transform;
						isPUSpawn = true;
						isPUUsed = false;
				}
	}
	
	void Signal(){
		ran = Random.Range (0, 2);




		if(!firstSpawn){
		randX = Random.Range(0,xPlace.Length);
			lastRandX = randX;
		}else{

			// Re-rolls until the column differs from the previous one; both start at 0, so the
			// first marker never uses column 0.
			while(lastRandX == randX ){
				randX = Random.Range(0,xPlace.Length);

			}
			lastRandX = randX;
			
		}

		// With ran 0, ySign is -1 and the marker sits at y 2.6 (top); with ran 1 it sits at y -3.8
		// (bottom).
		float yPos = -3.8f;
		if(ySign[ran] == -1f){
			yPos = -2.6f;
		}
		Vector3 position = new Vector3(xPlace[randX],yPos*ySign[ran],0);
	
			insSignal = Instantiate(signal) as GameObject;
			insSignal.transform.position = position;
			insSignal.GetComponent<tk2dSprite> ().FlipY = flip[ran];
			insSignal.renderer.sortingLayerName = "wolf";
			Invoke("Spawn",1.0f);
		
	}

	private void Spawn(){
		// The marker lingers one more second beside the new wolf before removal.
		Destroy(insSignal,1.0f);
		int enemyNum = Random.Range(0,enemies.Length);
		// Starts past the marker's edge: with ran 0, y is 7 and the tween below ends at -7,
		// crossing from top to bottom in 8 seconds.
		Vector3 position = new Vector3(xPlace[randX],-7.0f*ySign[ran],0);
		insWolf = Instantiate(enemies[enemyNum]) as GameObject;
		insWolf.transform.position = position;
		insWolf.GetComponent<tk2dSprite> ().FlipX = flip[ran];
		insWolf.GetComponent<Wolf> ().renderer.sortingLayerName = "wolf";
		insWolf.transform.parent = this.gameObject.transform;
		iTween.MoveTo (insWolf, iTween.Hash ("y",7.0f*ySign[ran],"time", 8,"easetype", iTween.EaseType.linear,"oncomplete","stopMove"));

	}
}
