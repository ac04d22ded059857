using UnityEngine;

public class Wolf : MonoBehaviour {

	// Sent by iTween when the run ends: the wolf has crossed to the far edge, off screen.
	void stopMove () {
		Destroy (gameObject);
	}
}
