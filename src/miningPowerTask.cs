/*
 * Gives the player a power budget and a dump target. Start sets power, clears the dump score and
 * remembers the start position. When power is exactly zero, each frame resets power, bucket, score
 * and position and shows a retry message. Reaching minimumDumpToFinish activates nextTask and
 * disables this task.
 */
using UnityEngine;

public class miningPowerTask : MonoBehaviour {

	public float initPowerLevel;
	public GameObject player;
	public int minimumDumpToFinish;
	public GameObject nextTask;


	public GameObject message;
	
	private power power;
	private MiningLogic miningLogic;
	private Vector3 initPosition;

	void Start () {
		power = player.gameObject.GetComponent<power>();
		miningLogic = player.gameObject.GetComponent<MiningLogic> ();
		power.powerLevel = initPowerLevel;
		miningLogic.resetDumpLevel ();
		// The respawn point is 0.5 above the start position.
		initPosition = new Vector3 (player.transform.position.x, player.transform.position.y + 0.5f, player.transform.position.z);
		message.GetComponent<message> ().sendMessage ("Mine and dump " + minimumDumpToFinish + "\nbefore power runs out");
	}
	
	void Update () {
		if (power.powerLevel == 0) {
			power.powerLevel = initPowerLevel;
			miningLogic.resetDumpLevel();
			miningLogic.resetBucket();
			player.transform.position = initPosition;
			message.GetComponent<message> ().sendMessage ("Power ran out,\ntrying again.");
			miningLogic.resetBucket();
			miningLogic.resetDumpLevel();
		}
		// Checked after the reset, so a run that drains power loses its score first.
		if (miningLogic.getDumpLevel () >= minimumDumpToFinish) {
			nextTask.gameObject.SetActive(true);
			gameObject.SetActive(false);
		}
	}
}
