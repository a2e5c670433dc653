using UnityEngine;

public class Resolution : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if (Screen.currentResolution.width / Screen.currentResolution.height == 1) {
			Camera.main.aspect = 0.5625f;
		} else if (Screen.currentResolution.width / Screen.currentResolution.height == 1) {
			Camera.main.aspect = 1.3333334f;
		} else if (Screen.currentResolution.width / Screen.currentResolution.height == 1) {
			Camera.main.aspect	= 1.6f;
		} else if (Screen.currentResolution.width / Screen.currentResolution.height == 1) {
			Camera.main.aspect = 1.5f;
		} else if (Screen.currentResolution.width / Screen.currentResolution.height == 1) {
			Camera.main.aspect	= 1.66666666f;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
