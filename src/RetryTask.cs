using UnityEngine;

public class RetryTask : MonoBehaviour {

	public GameObject task;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Upon invisible click mesh being clicked, call the 'restart()' function in the attached task
	void OnMouseDown() {
        // Clicks count only while the retry button is shown. The missing-receiver option means a
        // task without restart is simply ignored.
        if (renderer.enabled) {
		    task.SendMessage ("restart", SendMessageOptions.DontRequireReceiver);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
