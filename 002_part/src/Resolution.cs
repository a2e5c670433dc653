/*
 * Sets the main camera's aspect to the screen's width-to-height ratio when that ratio exactly
 * equals one of five listed values. For example, 1080 by 1920 gives 0.5625. Any other ratio leaves
 * the camera's aspect unchanged.
 */
using UnityEngine;

public class Resolution : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if ((float)Screen.currentResolution.width / Screen.currentResolution.height == 0.5625f) {
			Camera.main.aspect = 0.5625f;
		} else if ((float)Screen.currentResolution.width / Screen.currentResolution.height == 1.3333334f) {
			Camera.main.aspect = 1.3333334f;
		} else if ((float)Screen.currentResolution.width / Screen.currentResolution.height == 1.6f) {
			Camera.main.aspect	= 1.6f;
		} else if ((float)Screen.currentResolution.width / Screen.currentResolution.height == 1.5f) {
			Camera.main.aspect = 1.5f;
		} else if ((float)Screen.currentResolution.width / Screen.currentResolution.height == 1.66666666f) {
			Camera.main.aspect	= 1.66666666f;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
