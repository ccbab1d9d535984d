/*
 * Shows a prompt, then each frame checks its own descendants for active objects tagged
 * "Collectable"; once none remain, it activates nextTask and disables itself.
 */
using UnityEngine;

public class SecondTask : MonoBehaviour {

	public bool complete;
	public GameObject nextTask;
	public GameObject message;

	void Start () {
		message.GetComponent<message> ().sendMessage ("Collect all the cubes");
	}

	void Update () {
		if (!complete) {
			// complete starts true and is cleared by any active collectable, so the hand-off
			// happens on the frame after the last one goes.
			complete = true;
			Transform[] children = gameObject.GetComponentsInChildren<Transform>();
			foreach (Transform child in children) {
				if(child.gameObject.tag == "Collectable" && child.gameObject.activeSelf) {
					complete = false;
				}
			}
		}
		else  {
			nextTask.SetActive(true);
			gameObject.SetActive (false);
		}
	}
}
