using UnityEngine;

public class UISize : MonoBehaviour {
	public GameObject backButton;
	public GameObject buttonBackground;
	public GameObject HUD;
	public GameObject messageScreen;
 	public Camera renderCamera;

	public float originalScreen;
	double theRatio;
	double x;
	double y;
	double marginFactor;

	// Use this for initialization
	void Start () {
		//this is the ratio between the original screen pixel size 
		//and the current screen pixel size.
		float ratio = Screen.width / originalScreen;
	

		// Each panel is pinned to a screen region with zero offset, using the render camera for
		// placement.
		backButton.transform.ScreenPlacement(ScreenPosition.UpperLeft,Vector2.zero, renderCamera);
		buttonBackground.transform.ScreenPlacement(ScreenPosition.LowerRight,Vector2.zero, renderCamera);
		HUD.transform.ScreenPlacement(ScreenPosition.UpperRight, Vector2.zero, renderCamera);
		messageScreen.transform.ScreenPlacement(ScreenPosition.Middle, Vector2.zero, renderCamera);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	Vector2 pixelSize(GameObject target){
		Vector3 screenPoint = renderCamera.WorldToScreenPoint (target.transform.position);
		// Returns screen x with camera depth (z), not screen y.
		return new Vector2 (screenPoint.x, screenPoint.z);
	}
}
