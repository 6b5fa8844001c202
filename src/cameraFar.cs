using UnityEngine;

/// <summary>
/// Sits on the nitro button: isFar stays true while the button is held, and nitroEffect widens
/// the camera view while it is.
/// </summary>
public class cameraFar : MonoBehaviour {

	public static bool isFar;

	// Called by the button's pointer-down event.
	public void PointerDown () {
		isFar = true;
	}

	// Called by the button's pointer-up event.
	public void PointerUp () {
		isFar = false;
	}
}
