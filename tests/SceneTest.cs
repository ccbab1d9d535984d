/*
 * Builds small scenes for the task tests and drives them one frame at a time. The constructor
 * clears the engine's static scene, and every helper below adds objects to that scene. Make gives
 * each object a Collider, and Touch needs that Collider to stand in for a trigger contact. Player
 * and MessageBoard put together the pieces that the task components read. Shown, Press and
 * AssertNear then check or click on what the last frame left behind.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's scene is static, as the engine's is: one test at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	/// <summary>
	/// xUnit constructs a new instance for every test, so the clear runs before each test body.
	/// </summary>
	protected SceneTest() => Engine.Clear();

	/// <summary>
	/// With the default step, 10 frames advance 1 second of game time; the tests count time this
	/// way.
	/// </summary>
	protected static void Frames(int count, float deltaTime = 0.1f)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame(deltaTime);
	}

	protected static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, bool active = true, Vector3 position = default)
	{
		GameObject made = new GameObject(name) { tag = tag };
		made.SetActive(active);
		made.transform.parent = parent?.transform;
		made.transform.position = position;
		// Touch looks up this Collider on both objects, so objects that get one here can act as
		// either side of a contact.
		made.AddComponent<Collider>();
		return made;
	}

	protected static GameObject Player()
	{
		GameObject player = Make("bot", "Bot");
		player.AddComponent<Status>();
		player.AddComponent<power>();
		player.AddComponent<MiningLogic>();
		return player;
	}

	/// <summary>
	/// Shown reads the board's own Renderer as its visibility, while the text itself sits on the
	/// child's TextMesh.
	/// </summary>
	protected static GameObject MessageBoard(float timeOut = 5)
	{
		GameObject board = Make("message");
		board.AddComponent<Renderer>();
		board.AddComponent<message>().timeOut = timeOut;
		GameObject text = Make("text", parent: board);
		text.AddComponent<Renderer>();
		text.AddComponent<TextMesh>();
		return board;
	}

	/// <summary>
	/// Returns null while the board is hidden, so asserting on a string also asserts that the board
	/// is shown.
	/// </summary>
	protected static string Shown(GameObject board) => board.renderer.enabled ? board.GetComponentInChildren<TextMesh>().text : null;

	protected static void Touch(GameObject a, GameObject b, string message = "OnTriggerEnter")
	{
		// The message goes to both sides, and each side receives the other's Collider.
		// DontRequireReceiver lets either side lack a handler. Passing "OnTriggerExit" as the
		// message ends a contact.
		a.SendMessage(message, b.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
		b.SendMessage(message, a.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>Clicks the GUI button with that caption, as drawn by the last frame, and runs a frame.</summary>
	protected static void Press(string caption)
	{
		// Single throws if no button, or more than one, has this caption; the click lands one unit
		// inside the button's corner.
		Rect button = GUI.controls.Single(c => c.isButton && c.text == caption).position;
		GUI.click = new Vector2(button.x + 1, button.y + 1);
		Engine.Frame(0.1f);
	}

	protected static void AssertNear(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.01f, $"expected {expected}, was {actual}");
}
