using UnityEngine;

public class astroid_movement2 : MonoBehaviour {
	public Vector3 myPosition;
	
	
	// Use this for initialization
	void Start () {
		myPosition= transform.position;
		// The reset point keeps x and y but starts at z 12000.
		myPosition.z = 12000;
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (Vector3.back * Time.deltaTime * 500f);

		transform.Translate (Vector3.up * Time.deltaTime * 500f, Space.World);
		if(transform.position.z < 4000)
		{
			// Below z 4000 the asteroid returns to its reset point.
			transform.position = myPosition;
		}
	}
}
