using UnityEngine;

/// <summary>
/// The player's power. While running it drains one unit per second and stops at exactly zero.
/// </summary>
public class power : MonoBehaviour {

	public float powerLevel;
	public bool isRunning;

	void Update () {
		if (isRunning) {
			powerLevel -= Time.deltaTime;
			if (powerLevel < 0) {
				powerLevel = 0;
			}
		}
	}
}
