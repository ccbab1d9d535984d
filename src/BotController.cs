/*
 * Finds the object tagged "Bot" and collects its descendants whose MultiTag lists "Tool". The
 * player can then pick one of those tools and switch it on or off with two on-screen buttons.
 * Switching calls activate or deactivate on the selected tool's ToolController and sets the
 * player's Status mining or dumping flag, chosen by the tool's "Excavator" or "Container" tag.
 * Start must find the bot before the tools, because the tool search runs under bot. toolActioned
 * tracks whether the selected tool is on and drives the button and label text.
 */
using UnityEngine;
using System.Collections.Generic;

public class BotController : MonoBehaviour {
	private GameObject[] toolsInScene;

	private GameObject selectedTool;
	private int selectedToolIndex=0;

	private GameObject bot;

	private bool toolActioned=false;

	public GameObject player;
	private Status status;
	void Start () {
		findBotInScene();
		findToolsInScene();

		status = player.GetComponent<Status>();
	}

	/// <summary>
	/// Looks only at scene objects tagged "MultiTag" and keeps those whose MultiTag lists the given
	/// tag; with no matches it returns an empty array.
	/// </summary>
	private GameObject[] findGameObjectsWithTag(string tag) {
		List< GameObject > taggedGameObjects = new List< GameObject >();
		
		GameObject[] multi = GameObject.FindGameObjectsWithTag("MultiTag");
		
		if(multi.Length>0) {
			foreach(GameObject go in multi) {
				MultiTag mtag = go.GetComponent<MultiTag>();
				if(mtag.hasTag(tag)) {
					taggedGameObjects.Add(go);
				}
			}
		}
		return taggedGameObjects.ToArray ();
	}

	private void findBotInScene() {
		bot = GameObject.FindGameObjectWithTag("Bot");
	}

	private GameObject[] findBotChildrenWithTag(string tag) {
		List< GameObject > taggedChildren = new List< GameObject >();
		// GetComponentsInChildren includes the bot's own transform, so the bot itself is tested as
		// well as its descendants; objects without a MultiTag are skipped.
		foreach(Transform t in bot.GetComponentsInChildren<Transform>()) {
			GameObject go = t.gameObject;
			MultiTag multi = go.GetComponent<MultiTag>();
			if(multi != null) {
				if(multi.hasTag(tag)) {
					taggedChildren.Add(go);
				}
			}
		}
		return taggedChildren.ToArray ();
	}

	private void findToolsInScene() {
		toolsInScene = findBotChildrenWithTag("Tool");

		// With no tools found, selectedTool stays null and OnGUI draws nothing.
		if(toolsInScene.Length > 0) {
			selectedTool = toolsInScene[0];
			selectedToolIndex = 0;
			Debug.Log(selectedTool.name);
			if(hasTag (selectedTool,"Container")) {
				Debug.Log ("Container");
			} else if(hasTag(selectedTool,"Excavator")) {
				Debug.Log ("Excavator");
			}
		}
	}
			
	private bool hasTag(GameObject gameObject, string tag) {
		MultiTag mtag = gameObject.GetComponent<MultiTag>();
		return mtag.hasTag(tag);
			
	}

	/// <summary>
	/// When the tool is off, it is activated and the flag matching its tag is set; when it is on,
	/// the reverse happens. Excavator is checked first, so a tool with both tags only changes
	/// miningActive.
	/// </summary>
	private void actionSelected() {
		if(toolActioned == false) {
			activateSelected();
			if(hasTag(selectedTool,"Excavator")) {
				status.miningActive = true;
			} else if(hasTag(selectedTool,"Container")) {
				status.dumpingActive = true;
			}
		} else {
			deactivateSelected();
			if(hasTag(selectedTool, "Excavator")) {
				status.miningActive = false;
			} else if(hasTag (selectedTool,"Container")) {
				status.dumpingActive = false;
			}
		}
		toolActioned = !toolActioned;
	}

	private void activateSelected() {
		ToolController tc = selectedTool.GetComponent<ToolController>();
		if(tc != null) {
			tc.activate();
		}
	}

	private void deactivateSelected() {
		ToolController tc = selectedTool.GetComponent<ToolController>();
		if(tc != null) {
			tc.deactivate();
		}
	}

	/// <summary>
	/// Advances with wrap-around: with 3 tools, index 2 becomes 3, which equals Length, so it
	/// returns to 0. toolActioned is then read from the new tool's ToolController, so the button
	/// shows that tool's state rather than the previous one's.
	/// </summary>
	private void cycleTool() {
		selectedToolIndex ++;
		if(selectedToolIndex == toolsInScene.Length) {
			selectedToolIndex = 0;
		}
		selectedTool = toolsInScene[selectedToolIndex];
		ToolController tc = selectedTool.GetComponent<ToolController>();
		toolActioned = tc.isActive;
	}

	void OnGUI() {
		if(selectedTool == null) {
			return;
		}
		string guiLabelText;
		guiLabelText = selectedTool.name;
		if(toolActioned) {
			guiLabelText += " - active";
		} else {
			guiLabelText+= " - inactive";
		}

		// The label's left edge starts at mid-screen, 30 px above the bottom; both buttons sit 110
		// px in from the right edge, stacked 30 px apart.
		GUI.Label (new Rect(Screen.width/2, Screen.height-30, 300, 20), guiLabelText);

			if(GUI.Button(new Rect (Screen.width - 110,Screen.height-60,100,20),"Switch Tools")) {
				cycleTool();
			}
		
		string buttonText;
		if(!toolActioned) {
			buttonText = "Activate Tool";
		} else {
			buttonText = "Deactivate Tool";
		}
		
		if(GUI.Button(new Rect(Screen.width - 110, Screen.height-30,100,20),buttonText)) {
			actionSelected();
		}
	}
}
