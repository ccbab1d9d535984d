using UnityEngine;

public class message : MonoBehaviour {

	public float timeOut;

	private TextMesh textMesh;
	private float timer;

	/// <summary>
	/// Starts hidden with the timer at zero, so nothing shows until sendMessage. Awake runs before
	/// any task's Start can send the first message.
	/// </summary>
	void Awake () {
		timer = 0;
		textMesh = gameObject.GetComponentInChildren<TextMesh> ();
		textMesh.renderer.enabled = false;
		renderer.enabled = false;
	}
	
	void Update () {
		// Once the timer reaches zero the text is cleared and hidden again on every frame.
		timer -= Time.deltaTime;
		if (timer <= 0) {
			textMesh.text = string.Empty;
			renderer.enabled = false;
			textMesh.renderer.enabled = false;
		}
	}

	/// <summary>
	/// Shows the text for timeOut seconds. A new message restarts the countdown.
	/// </summary>
	public void sendMessage(string newMessage){
		timer = timeOut;
		textMesh.text = newMessage;
		renderer.enabled = true;
		textMesh.renderer.enabled = true;
	}
}
