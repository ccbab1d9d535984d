using UnityEngine;

/** Attached to a zone, upon activation it will shrink the zone, moving it downwards until it is below the terrain
    where it will automatically set itself to inactive. This means the Game Controller can use this script to simulate
	a timed zone. */
public class zoneShrink : MonoBehaviour {

	public float timer;
	public float heightAboveTerrain;
	
	private float scaleStep;
	private Vector3 initPos;
	
	void Start () {
		setScaleStep ();
		initPos = gameObject.transform.position;
	}
	
	/// <summary>
	/// Sinks by scaleStep per second while the timer runs. At zero it returns to its starting
	/// position and turns itself off.
	/// </summary>
	void Update () {
		if (timer > 0) {
			gameObject.transform.Translate(new Vector3(0,scaleStep*Time.deltaTime,0));
			timer -= Time.deltaTime;
		} else {
			gameObject.transform.position = initPos;
			gameObject.SetActive(false);
		}
	}
	
	private void setScaleStep() {
		// Worked out once, from the timer at Start, so it must be above zero by then. With height
		// 2 and timer 4 the zone sinks 0.5 units per second. Later timer resets keep this rate.
		scaleStep = -heightAboveTerrain / timer;
	}
}
