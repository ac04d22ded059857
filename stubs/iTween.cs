// Replacement for iTween, which no registry serves: MoveTo on y alone, linear, then "oncomplete".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear }

	Hashtable args;
	float fromY, begin;

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new();
		for (int i = 0; i < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.fromY = target.transform.position.y;
		tween.begin = Time.time;
	}

	void Update() {
		// Real iTween also takes "time" as a float; this stub unboxes it only as an int.
		float k = Math.Min(1, (Time.time - begin) / (int)args["time"]);
		Vector3 p = transform.position;
		transform.position = new(p.x, fromY + ((float)args["y"] - fromY) * k, p.z);
		if (k < 1) return;
		Destroy(this);
		gameObject.SendMessage((string)args["oncomplete"]);
	}
}
