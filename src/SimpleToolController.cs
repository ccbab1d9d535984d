using UnityEngine;

/// <summary>
/// A tool of the bot, such as the excavator or the container. Switching it on or off does the same
/// to every TerrainMiner beneath it.
/// </summary>
public class SimpleToolController : ToolController {

	public override void activate () {
		setActive (true);
	}

	public override void deactivate () {
		setActive (false);
	}

	private void setActive (bool active) {
		isActive = active;
		foreach (TerrainMiner miner in gameObject.GetComponentsInChildren<TerrainMiner> ()) {
			miner.isMining = active;
		}
	}
}
