/*
 * A timed collect task: it starts the power drain, and on running out it restores every collected
 * cube and sends the player back to the start. It completes like SecondTask once no active
 * "Collectable" remains among the cached children.
 */
using UnityEngine;

public class simplePowerTask : MonoBehaviour {

	public GameObject powerLevelText;
	public float initPowerLevel;
	public GameObject player;
	public GameObject nextTask;
	public GameObject message;

	private bool complete;
	private Transform[] allChildren;
	private Vector3 initPosition;

	private power power;

	void Start () {
		powerLevelText.gameObject.SetActive(true);
		power = player.gameObject.GetComponent<power>();
		power.isRunning = true;
		power.powerLevel = initPowerLevel;
		// GetComponentsInChildren skips inactive objects, so this cache must be built while every
		// cube is still active; only cached objects are restored or checked later.
		allChildren = gameObject.GetComponentsInChildren<Transform>();
		initPosition = new Vector3 (player.transform.position.x, player.transform.position.y + 0.5f, player.transform.position.z);
		message.GetComponent<message> ().sendMessage ("Find all the cubes\nbefore power runs out");
	}
	
	void Update () {
		if (power.powerLevel == 0) {
			power.powerLevel = initPowerLevel;
			foreach (Transform child in allChildren) {
				// This also reactivates non-collectable descendants, restoring everything the task
				// had at Start.
				child.gameObject.SetActive(true);
			}
			player.transform.position = initPosition;
			message.GetComponent<message> ().sendMessage ("Power ran out,\ntrying again.");
		}
		// complete starts true and is cleared by any active collectable, so the hand-off happens
		// on the following frame.
		if (!complete) {
			complete = true;
			foreach (Transform child in allChildren) {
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
