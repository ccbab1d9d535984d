using UnityEngine;

public class LookAt : MonoBehaviour {
	public GameObject objectToLookAt;
	// Use this for initialization

	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(objectToLookAt) // Make sure the GameObject exists.
		{
			// Turns every frame so the forward axis faces the target's position.
			transform.LookAt(objectToLookAt.transform); 
		}
	
	}
}
