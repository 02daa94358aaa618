using UnityEngine;

/// <summary>
/// Attaching this script to a camera object will make it rendered inside of a UI widget. It's useful for scroll views
/// where you need to display an item such as a character in the view, and not have it scroll with everything else.
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Optional source camera, used to determine the viewport rectangle and scaling.
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// Transforms that will determine the rectangle to draw as seen by the source camera.
	/// </summary>

	public Transform topLeft;
	public Transform bottomRight;

	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen y grows upward, so the rect starts at the bottom-right's y. Example: tl
			// (100,500), br (300,200) on a 1000x1000 screen gives (0.1, 0.2, 0.2, 0.3).
			Rect rect = new Rect(
				tl.x / Screen.width,
				br.y / Screen.height,
				(br.x - tl.x) / Screen.width,
				(tl.y - br.y) / Screen.height);

			// Orthographic size scales with the rect's height, so content keeps its scale as the
			// viewport shrinks.
			float size = fullSize * rect.height;

			// Assigned only on change, which avoids resetting the camera every frame.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
