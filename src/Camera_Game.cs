using UnityEngine;

/// <summary>
/// The match camera: each state has its view, set in the scene, and the camera follows it every frame.
/// </summary>
public class Camera_Game : MonoBehaviour {

	public enum CameraState {
		NORMAL,
		LOW_CAMERA,
		BEHIND
	}

	public static CameraState state;
	public Transform normalView;
	public Transform lowView;
	public Transform behindView;

	void LateUpdate () {
		updateCameraStates();
	}

	/// <summary>
	/// Moves the camera to the view of the current state.
	/// </summary>
	public void updateCameraStates() {
		if (state == CameraState.NORMAL) {
			transform.position = normalView.position;
		} else if (state == CameraState.LOW_CAMERA) {
			transform.position = lowView.position;
		} else {
			transform.position = behindView.position;
		}
	}
}
