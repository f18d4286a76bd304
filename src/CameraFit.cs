/*
 * Sets the main camera to a fixed width-to-height aspect ratio during Awake.
 */
using UnityEngine;

public class CameraFit : MonoBehaviour {

	void Awake(){
		Camera.main.aspect = 0.5859375f;
	}
}
