using UnityEngine;

/// <summary>
/// Fills the bucket while mining in a mining zone, and empties it into the dump total while dumping
/// in a dumping zone.
/// </summary>
public class MiningLogic : MonoBehaviour {

	private Status status;
	private float bucketLevel;
	private float dumpLevel;

	void Start () {
		status = gameObject.GetComponent<Status> ();
	}

	void Update () {
		if (status.miningActive && status.mineable) {
			bucketLevel += Time.deltaTime;
		}
		if (status.dumpingActive && status.dumpable) {
			dumpLevel += bucketLevel;
			bucketLevel = 0;
		}
	}

	public float getBucketLevel () {
		return bucketLevel;
	}

	public float getDumpLevel () {
		return dumpLevel;
	}

	public void resetBucket () {
		bucketLevel = 0;
	}

	public void resetDumpLevel () {
		dumpLevel = 0;
	}
}
