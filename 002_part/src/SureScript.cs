/*
 * A confirmation dialog. Clicking Yes restores the time scale and acts on buttonName:
 * Button_newgame loads StartGame, Button_Restart reloads PlayingScene, and any other name quits.
 * Clicking Yes or No then hides this object.
 */
using UnityEngine;

public class SureScript : MonoBehaviour {
	internal string buttonName;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit2D hit = Physics2D.GetRayIntersection(ray);
			if (hit.collider != null && hit.collider.name == "Yes") {
				// Restored before loading, so the next scene does not start with time stopped.
				Time.timeScale=1;
				if(buttonName=="Button_newgame"){
					Application.LoadLevel("StartGame");
				}
				else if(buttonName=="Button_Restart"){
					Application.LoadLevel("PlayingScene");
				}
				else{
					Application.Quit();
				}

				gameObject.SetActive(false);
			}
			else if (hit.collider != null && hit.collider.name == "No") {
				gameObject.SetActive(false);
			}
		}
	}
}
