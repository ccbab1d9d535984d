using UnityEngine;

/** This task is a more complex version of the second task in that the user must engage the mining
 *  and dumping tools and process some amount of material in order to complete it. 
 *  
 *  Contains fields that allow a designer to easily configure the mining zone, dumping zone, player,
 *  amount material to be processed, and other phrases to describe the objective.
 *  
 *  */
public class thirdTask : MonoBehaviour {

	public GameObject miningZone;
	public GameObject dumpingZone;
	public GameObject player;
	public int minimumBucketToCont;
	public int minimumDumpToCont;
	public int minimumDumpToFinish;
	public GameObject message;
	public GameObject nextTask;
	public GameObject bucketFill;
	public GameObject totalDumped;

	private MiningLogic miningLogic;
	private Status status;
	private bool firstComplete;
	private bool secondComplete;

	// Use this for initialization
	void Start () {
		miningZone.SetActive (true);
		dumpingZone.SetActive (false);
		miningLogic = player.GetComponent<MiningLogic> ();
		status = player.GetComponent<Status> ();
		bucketFill.gameObject.SetActive (true);
		message.GetComponent<message> ().sendMessage ("Mine ore in purple zone");
	}
	
	// Update is called once per frame
	void Update () {
		if (!firstComplete) {
			if(miningLogic.getBucketLevel () >= minimumBucketToCont) {
				firstComplete = true;
				dumpingZone.SetActive(true);
				totalDumped.gameObject.SetActive(true);
				message.GetComponent<message> ().sendMessage ("Dump ore in green zone");
			}
		} else if (!secondComplete) {
			if(miningLogic.getDumpLevel () >= minimumDumpToCont) {
				miningZone.SetActive(true);
				secondComplete = true;
				message.GetComponent<message> ().sendMessage ("Mine and dump until " + minimumDumpToFinish);
			}
		} else if (status.mineable) {
			dumpingZone.SetActive(true);
		}
		// This runs in every stage, so reaching the finish total ends the task even before the
		// earlier stages are done.
		if(miningLogic.getDumpLevel () >= minimumDumpToFinish) {
			// The counters and the zone flags are cleared before handing over, so the next task
			// starts from zero.
			miningLogic.resetDumpLevel ();
			miningLogic.resetBucket ();
			dumpingZone.SetActive(false);
			miningZone.SetActive(false);
			nextTask.SetActive(true);
			status.dumpable = false;
			status.mineable = false;
			gameObject.SetActive (false);
		}
	}
}
