using UnityEngine;

public enum ScreenPosition { UpperLeft, UpperRight, LowerRight, Middle }

public static class ScreenPlacementExtension {

	/// <summary>
	/// Moves the transform to that place on the screen plus the offset, keeping its depth from the
	/// camera.
	/// </summary>
	public static void ScreenPlacement (this Transform transform, ScreenPosition position, Vector2 offset, Camera camera) {
		Vector3 point = camera.WorldToScreenPoint (transform.position);
		point.x = offset.x;
		point.y = offset.y;
		switch (position) {
		case ScreenPosition.UpperLeft:
			point.y += Screen.height;
			break;
		case ScreenPosition.UpperRight:
			point.x += Screen.width;
			point.y += Screen.height;
			break;
		case ScreenPosition.LowerRight:
			point.x += Screen.width;
			break;
		case ScreenPosition.Middle:
			point.x += Screen.width / 2f;
			point.y += Screen.height / 2f;
			break;
		}
		transform.position = camera.ScreenToWorldPoint (point);
	}
}
