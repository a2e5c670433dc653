/*
 * Handles the play button on the colour choice screen. A click on Button_Play counts the entries
 * in ChooseColour.hash whose value is 1, and loads PlayingScene after 0.3 seconds only when that
 * count is 2 or less. Escape returns to StartGame.
 */
using UnityEngine;
using System.Collections;

public class Next : MonoBehaviour {
	internal int off=0;
	void Awake(){
		// Invoke runs on scaled time, so the scale is reset here in case an earlier scene left it
		// at zero.
		Time.timeScale=1;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit2D hit = Physics2D.GetRayIntersection(ray);
			if (hit.collider != null && hit.collider.name == "Button_Play") {
				hit.transform.GetComponent<ButtonEffect>().RunButton();
				foreach(DictionaryEntry item in ChooseColour.hash){
					if((int)item.Value==1){
						off++;
					}
				}
				if(off<=2){
					Invoke("RunPlayingScene", 0.3f);
				}
				// Reset so the next click counts from zero instead of adding to this total.
				off=0;
			}
		}
		if (Input.GetKey (KeyCode.Escape)) { 
			Application.LoadLevel ("StartGame");
		} 
	}
	
	void RunPlayingScene () {
		Application.LoadLevel ("PlayingScene");
	}
}
