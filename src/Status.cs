using UnityEngine;

/// <summary>
/// What the player is doing and where it stands: the tools switched on, and whether it is inside a
/// mining or a dumping zone. Touching a collectable collects it.
/// </summary>
public class Status : MonoBehaviour {

	public bool miningActive;
	public bool dumpingActive;
	public bool mineable;
	public bool dumpable;

	void OnTriggerEnter (Collider other) {
		if (other.tag == "MiningZone") {
			mineable = true;
		} else if (other.tag == "DumpingZone") {
			dumpable = true;
		} else if (other.tag == "Collectable") {
			other.gameObject.SetActive (false);
		}
	}

	void OnTriggerExit (Collider other) {
		if (other.tag == "MiningZone") {
			mineable = false;
		} else if (other.tag == "DumpingZone") {
			dumpable = false;
		}
	}
}
