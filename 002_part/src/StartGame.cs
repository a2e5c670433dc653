/*
 * Main menu input. Each click raycasts from the mouse, and by collider name either starts the
 * colour choice scene, quits after 0.3 seconds, or shows the credit panel. A click anywhere else
 * hides the panel. Holding Escape quits at once.
 */
using UnityEngine;

public class StartGame : MonoBehaviour {
	public Transform startgame;
	public Transform quit;
	public Transform credit;
	
	void Awake(){
		// Invoke delays depend on scaled time, so a zero time scale left by an earlier scene would
		// stall them.
		Time.timeScale=1;
	}
	// Use this for initialization
	void Start () {
		credit.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit2D hit = Physics2D.GetRayIntersection(ray);
			if (hit.collider != null && hit.collider.name == "Button_newgame") {
				hit.transform.GetComponent<ButtonEffect>().RunButton();
				// The 0.3 second delay gives the button effect time to play before the scene
				// changes.
				Invoke("RunStart", 0.3f);
			}
			else if (hit.collider != null && hit.collider.name == "Button_Quit") {
				hit.transform.GetComponent<ButtonEffect>().RunButton();
				Invoke("RunQuit", 0.3f);
			} 
			else if (hit.collider != null && hit.collider.name == "Button_credit") {
				hit.transform.GetComponent<ButtonEffect>().RunButton();
				credit.gameObject.SetActive(true);
			} else {
				credit.gameObject.SetActive(false);
			}
		}
		if (Input.GetKey (KeyCode.Escape)) { 
			Application.Quit();
		} 
	}

	void RunStart () {
		Application.LoadLevel ("Scene_ChooseColor");
	}

	void RunQuit () {
		Application.Quit ();
	}
}
