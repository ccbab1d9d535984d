using UnityEngine;

public class TerrainMiner : MonoBehaviour {

	public bool isOnTerrain;
	public bool isMining;
	private TerrainModifier terrainModifier;
	private bool triggered;
	public Collider[] triggerColliders;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// The flag is cleared before mining so one non-terrain trigger entry gives at most one
		// mining step.
		if (triggered){
						triggered = false;
						mineTerrain ();
				}
	}

	void mineTerrain(){
		if (isOnTerrain && isMining ) {
			// Needs a prior terrain contact, since terrainModifier is only set when a collider
			// tagged "Terrain" is touched.
			terrainModifier.incrementHeightWithGameObject (0.1f,gameObject);
		}
	}

	//since this gameobject has more than one collider, we need to check if ANY of them are on the terrain.
	void OnTriggerEnter(Collider other){
				if (other.tag == "Terrain") {
						terrainModifier = other.gameObject.GetComponent<TerrainModifier> ();
						isOnTerrain = true;
				} else {
			// Touching anything other than terrain requests one mining step on the next frame.
			triggered = true;
		}
	}

	void OnTriggerExit(Collider other){
				if (other.tag == "Terrain") {
						terrainModifier = other.gameObject.GetComponent<TerrainModifier> ();
						// Any one collider leaving clears the flag, but OnTriggerStay sets it
						// again while another still touches.
						isOnTerrain = false;
				}
	}

	void OnTriggerStay(Collider other){
				if (other.tag == "Terrain") {
						terrainModifier = other.gameObject.GetComponent<TerrainModifier> ();
						isOnTerrain = true;
				}
	}
}
