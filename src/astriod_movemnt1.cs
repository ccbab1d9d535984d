using UnityEngine;

public class astriod_movemnt1 : MonoBehaviour {
	public Vector3 myPosition;
	

	// Use this for initialization
	void Start () {
		myPosition= transform.position;
		// The reset point keeps this object's x but starts at z 6000 and y 0.
		myPosition.z = 6000;
		myPosition.y = 0;
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (Vector3.forward * Time.deltaTime * 500f);
		transform.Translate (Vector3.up * Time.deltaTime * 500f, Space.World);
		if(transform.position.z > 14000)
		{
			// Past z 14000 the asteroid jumps back to its reset point and repeats the drift.
			transform.position = myPosition;
		}
	}
}
