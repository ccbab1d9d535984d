/*
 * Runs an endless mining game. restart sets power and the dump score, shows the instructions and
 * scatters collectables inside the rectangle spanned by two terrain markers. Each frame, a
 * collected (inactive) collectable adds power and respawns elsewhere. Power at or below zero ends
 * the game: the rounded dump score is shown, the zones and player are hidden, and the retry button
 * and secondary camera come on. While the player is active, a mining or dumping zone that has
 * switched itself off is respawned with a fresh stay time.
 */
using UnityEngine;

public class miniGame : MonoBehaviour {

	public float initPowerLevel;
	public GameObject player;
	public GameObject message;
	
	//terrain measurement objects; min(-x,-z) and max(x,z) positioned on the terrain
	public GameObject terrainMeasureMin;
	public GameObject terrainMeasureMax;

	public GameObject miningZone;
	public GameObject dumpingZone;
	public float zoneStayTime;

	public GameObject[] collectables;
	public float powerPerCollectable;
	
	public GameObject retryButton;
	public GameObject ambient;
	public Camera secondaryCamera;
		
	private power power;
	private MiningLogic miningLogic;
	
	private float minX;		
	private float maxX;
	private float minZ;
	private float maxZ;

	void Start () {
		restart();

	}

	public void restart() {
		secondaryCamera.enabled = false;
		// The ambient listener and secondary camera are off during play and are switched on only
		// at game over.
		ambient.GetComponent<AudioListener>().enabled =false;
		enableRetryButton(false);
		
		player.SetActive(true);
		power = player.gameObject.GetComponent<power>();
		miningLogic = player.gameObject.GetComponent<MiningLogic>();
		power.powerLevel = initPowerLevel;
		miningLogic.resetDumpLevel();
		// Play messages last 2 seconds; the game-over score uses 100000000 seconds, so it stays on
		// screen until restart resets timeOut.
		message.GetComponent<message> ().timeOut = 2;
		message.GetComponent<message> ().sendMessage ("Mine and dump to score.\nCubes give power");
		assignCoords ();
		for (int i = 0; i < collectables.Length; i++) {
			collectables [i].SetActive (true);
			activeOnRandomSpot (collectables [i]);
		}
	}
	
	void Update () {
		for (int i = 0; i < collectables.Length; i++) {
			if(collectables[i].activeSelf == false) {
				// Each collected cube pays out once, because it is reactivated in the same pass.
				power.powerLevel += powerPerCollectable;
				collectables[i].SetActive(true);
				activeOnRandomSpot(collectables[i]);
			}
		}
		//loss condition
		if (power.powerLevel <= 0) {
			message.GetComponent<message> ().timeOut = 100000000f;
			message.GetComponent<message> ().sendMessage ("Your score: " + Mathf.RoundToInt(miningLogic.getDumpLevel ()) + "\n");
			miningZone.SetActive (false);
			dumpingZone.SetActive (false);
			// Power is refilled here so the loss block does not run again on the next frame.
			power.powerLevel = initPowerLevel;
			miningLogic.resetBucket();
			miningLogic.resetDumpLevel();
			enableRetryButton(true);
			player.SetActive(false);
			ambient.GetComponent<AudioListener>().enabled =true;
			secondaryCamera.enabled = true;
		}
		// A zone turns itself off after sinking. It is moved to a new spot with a fresh stay time,
		// but not while the game is over.
		if (miningZone.activeSelf == false && player.activeSelf) {
			activeOnRandomSpot(miningZone);
			miningZone.GetComponent<zoneShrink>().timer = zoneStayTime;
		}
		if (dumpingZone.activeSelf == false && player.activeSelf) {
			activeOnRandomSpot(dumpingZone);
			dumpingZone.GetComponent<zoneShrink>().timer = zoneStayTime;
		}
	}
    /* assigns variables with values representing the terrain's min and max coords
     * (on x and z axis)
     */
	private void assignCoords() {
		minX = terrainMeasureMin.transform.position.x;
		minZ = terrainMeasureMin.transform.position.z;
		maxX = terrainMeasureMax.transform.position.x;
		maxZ = terrainMeasureMax.transform.position.z;
	}

	private void activeOnRandomSpot(GameObject thing) {
		thing.SetActive (true);
		// Random.Range with int bounds excludes the maximum. For example, minX 0.4 and maxX 10.6
		// round to 0 and 11, so x is an integer from 0 to 10. The current height is kept.
		thing.transform.position = new Vector3 (Random.Range (Mathf.RoundToInt (minX), Mathf.RoundToInt (maxX)), thing.transform.position.y, Random.Range (Mathf.RoundToInt (minZ), Mathf.RoundToInt (maxZ)));
	}

	private void enableRetryButton(bool enabled) {
        retryButton.renderer.enabled = enabled;
        Renderer[] rs = retryButton.GetComponentsInChildren<Renderer>();
        foreach (Renderer r in rs) {
            r.enabled = enabled;
        }
    }
}
