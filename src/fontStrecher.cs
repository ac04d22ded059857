/*
 * Scales the attached GUIText's font size each physics step in proportion to screen width, from
 * its starting size.
 */
using UnityEngine;

public class fontStrecher : MonoBehaviour {

	private float sizeNew;
	private int firstSize;
	private float difference = 1f;
	
	void Start () {
		firstSize = guiText.fontSize;
	}
	
	void FixedUpdate () {
		// Width is divided by 166.4 in total, so 1280 px gives about 7.69 times the starting size.
		difference = Screen.width / 12.8f / 13f;
		sizeNew = firstSize * difference;
		guiText.fontSize = (int)sizeNew;
	}
}
