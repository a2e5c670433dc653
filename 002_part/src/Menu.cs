/*
 * Runs the pause menu. Clicking the Menu object plays the button effect and, 0.3 seconds later,
 * toggles the menu and game time. Escape opens the menu, and the menu buttons open either a help
 * pager or the Sure confirmation, which is told which button was chosen. While the game is
 * running, a click elsewhere closes the topmost layer: help first, then the confirmation, then the
 * menu. After the game ends, such a click closes only help and the confirmation.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	public bool displayMenu = false;

	private bool wasOpenMenu = false;

	public Transform border;
	public Transform restart;
	public Transform quit;
	public Transform newgame;
	public Transform helpMenu;
	public Transform sure;
	SpriteRenderer spriteRenderer;
	public Sprite[] helpScreen = new Sprite[4];
	/// <summary>
	/// Starts at 3 so the first Next click wraps to help screen 0.
	/// </summary>
	int num = 3;


	// Use this for initialization
	void Start () {
		border.gameObject.SetActive(false);
		helpMenu.gameObject.SetActive(false);
		sure.gameObject.SetActive(false);
		spriteRenderer = helpMenu.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {					
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit2D hit = Physics2D.GetRayIntersection(ray);
			// wasOpenMenu stops a Menu click from toggling again while the menu is open; that
			// click then falls through to the closing branch below.
			if (hit.collider != null && hit.collider.name == "Menu" && !wasOpenMenu){
				Invoke("RunMenu",0.3f);
				transform.GetComponent<ButtonEffect>().RunButton();
			}else if (hit.collider != null && hit.collider.name == "Button_newgame"){				
				sure.gameObject.SetActive(true);
				sure.GetComponent<SureScript>().buttonName ="Button_newgame";
			} else if (hit.collider != null && hit.collider.name == "Button_Quit"){					
				sure.gameObject.SetActive(true);
				sure.GetComponent<SureScript>().buttonName ="Button_Quit";
			}else if (hit.collider != null && hit.collider.name == "Button_Restart"){
				sure.gameObject.SetActive(true);
				sure.GetComponent<SureScript>().buttonName ="Button_Restart";
			}else if (hit.collider != null && hit.collider.name == "Button_help"){
				helpMenu.gameObject.SetActive(true);
			} else if (hit.collider != null && hit.collider.name == "Next"){
				num++;
				if (num>3){
					num = 0;
				} 
				spriteRenderer.sprite = helpScreen[num];
			} else if (hit.collider != null && 
			           (hit.collider.name == "Help" 
			            || hit.collider.name == "Sure"
			            || hit.collider.name == "No" 
			            || hit.collider.name == "Yes" )){

			} else if (GameManager.numberOfWinner <= GameManager.numberOfPlayer-1){
				// Closes one layer per click and restores time when the menu itself closes. Clicks
				// on Help, Sure, No and Yes are caught by the empty branch above and do nothing.
				if (helpMenu.gameObject.activeSelf){
					helpMenu.gameObject.SetActive(false);
				}else if (sure.gameObject.activeSelf){
					sure.gameObject.SetActive(false);
				} else {
					Time.timeScale=1;
					displayMenu=false;
					border.gameObject.SetActive(false);
					helpMenu.gameObject.SetActive(false);
					wasOpenMenu = false;
				}				
			} else {
				helpMenu.gameObject.SetActive(false);
				sure.gameObject.SetActive(false);
			}

		}
		// Escape opens the menu and freezes time on every frame it is held; it never closes the
		// menu.
		if (Input.GetKey("escape")){
			Time.timeScale=0;
			displayMenu=true;
			border.gameObject.SetActive(true);
			wasOpenMenu = true;
			}
	}

	void RunMenu(){
		displayMenu = !displayMenu;
		if (displayMenu ){
			Time.timeScale=0;
			border.gameObject.SetActive(true);
		} else {
			Time.timeScale=1;
			border.gameObject.SetActive(false);
		}
		helpMenu.gameObject.SetActive(false);
		sure.gameObject.SetActive(false);
		wasOpenMenu = true;
	}
}
