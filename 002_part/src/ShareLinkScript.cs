/*
 * Each click casts a 2D ray from the mouse through the main camera. Depending on the collider
 * name, it plays the button effect and opens the app's store link in a browser: wrapped in a
 * Facebook share URL, in a Twitter status URL, or directly for rating.
 */
using UnityEngine;

public class ShareLinkScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit2D hit = Physics2D.GetRayIntersection(ray);
			if (hit.collider != null && hit.collider.name == "Button_Facebook") {
				hit.transform.GetComponent<ButtonEffect>().RunButton();
				var url = "http://www.facebook.com/sharer/sharer.php?u=" + System.Uri.EscapeUriString("https://play.google.com/store/apps/details?id=com.Torvenix.HorseRaceChess");
				Application.OpenURL(url);
			} else if (hit.collider != null && hit.collider.name == "Button_Twitter") {
				hit.transform.GetComponent<ButtonEffect>().RunButton();
				var url = "http://twitter.com/home?status=" + System.Uri.EscapeUriString("https://play.google.com/store/apps/details?id=com.Torvenix.HorseRaceChess");
				Application.OpenURL(url);
			} else if (hit.collider != null && hit.collider.name == "Button_Rating") {
				hit.transform.GetComponent<ButtonEffect>().RunButton();
				LinkToRate ();
			}
		}
	}
	
	/// <summary>
	/// Opens the same store link that the share buttons wrap.
	/// </summary>
	void LinkToRate() {
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.Torvenix.HorseRaceChess");
	}
}
