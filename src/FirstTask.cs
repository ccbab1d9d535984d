/*
 * Runs a two-stage collect task. When the first object is deactivated, it plays a sound, shows the
 * return object and updates the message. When the return object is then deactivated, it plays
 * again, marks complete, activates nextTask and disables itself.
 */
using UnityEngine;

public class FirstTask : MonoBehaviour {

	public GameObject firstObject;
	public GameObject returnObject;
	public GameObject nextTask;
	public GameObject message;	
	public GameObject retryButton;
	public bool complete;
	public Camera secondaryCamera;

	private bool firstComplete;
	private bool messageInit;
	private AudioSource audio; 
	
	void Start () {
		// The secondary camera and retry button stay hidden for the whole task.
		secondaryCamera.enabled = false;
		audio = gameObject.GetComponent<AudioSource> ();
		enableRetryButton(false);

	}
	
	void Update () {
		// Sent on the first Update, not in Start, so the message's own Awake has already run.
		if (!messageInit) {
			message.GetComponent<message> ().sendMessage ("Let's start simple.\nGo collect the cube!");
			messageInit = true;
		}
		// firstComplete gates the stages, so the return object is only checked once the first cube
		// is gone.
		if (!firstComplete) {
			if(!firstObject.activeSelf) {
				audio.Play ();
				firstComplete = true;
				returnObject.SetActive(true);

				message.GetComponent<message> ().sendMessage ("Now find and collect\nthe other cube.");
			}		
		}
		else if (!returnObject.activeSelf){
			audio.Play();
			complete = true;
			nextTask.SetActive(true);
			gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Every renderer on the button and its children is toggled, so the whole button hides or shows
	/// together.
	/// </summary>
	private void enableRetryButton(bool enabled) {
        retryButton.renderer.enabled = enabled;
        Renderer[] rs = retryButton.GetComponentsInChildren<Renderer>();
        foreach (Renderer r in rs) {
            r.enabled = enabled;
        }
    }
}
