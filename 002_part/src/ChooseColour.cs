/*
 * Attached to each colour's button, whose object name is the colour key, it handles choosing that
 * colour's player type and name. A click cycles a type index, swaps the shown sprite, shows the
 * matching AI style button only for index 0, and writes the index into the shared static table
 * hash. OnGUI draws four name fields, laid out for a 400 by 683 screen and scaled to the real one,
 * into static strings.
 */
using UnityEngine;
using System.Collections;

public class ChooseColour : MonoBehaviour 
{  
	private SpriteRenderer spriteRenderer;
	public Transform choosePlayerType;
	public Sprite[] playerType = new Sprite[3];
	public Sprite[] AIType = new Sprite[4];
	/// <summary>
	/// Maps colour name to player type index; every instance's Start rebuilds it, so it always
	/// begins with all four colours at 2.
	/// </summary>
	internal static Hashtable hash;
	
	/// <summary>
	/// Index into playerType, cycled 2,0,1,2 by clicks so it matches the table's starting value.
	/// </summary>
	private int num = 2;

	private Vector3 scale;
	private Matrix4x4 svMat;
	/// <summary>
	/// Static so other classes can read the entered names; each field caps input at ten characters.
	/// </summary>
	public static string inputStringBlue = "No Name 1";
	public static string inputStringYellow = "No Name 2";
	public static string inputStringGreen = "No Name 3";
	public static string inputStringRed = "No Name 4";
	private Rect rectBlue, rectGreen, rectRed, rectYellow;
	private float originalWidth = 400f;
	private float originalHeight = 683f;

	void Awake()
	{
		spriteRenderer = choosePlayerType.gameObject.GetComponent<SpriteRenderer>();
	}

	// Use this for initialization
	void Start () 
	{
		hash = new Hashtable();
		hash.Add("blue", 2);
		hash.Add("yellow", 2);
		hash.Add("green", 2);
		hash.Add("red", 2);
	}


	void OnGUI () 
	{
		// Example: on an 800 by 1366 screen both factors are 2, so the field at 10,50 sized 120 by
		// 40 draws at 20,100 sized 240 by 80.
		scale.x = Screen.width/originalWidth; // calculate hor scale
		scale.y = Screen.height/originalHeight; // calculate vert scale
		scale.z = 1;
		
		svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin.textField.fontSize = 20;

		GUILayout.BeginArea(new Rect(10, 50, 120, 40));
		inputStringBlue = GUILayout.TextField(inputStringBlue, 10);
		GUILayout.EndArea();

		GUILayout.BeginArea(new Rect(10, 335, 120, 40));
		inputStringYellow = GUILayout.TextField(inputStringYellow, 10);
		GUILayout.EndArea();
		
		GUILayout.BeginArea(new Rect(260, 335, 120, 40));
		inputStringGreen = GUILayout.TextField(inputStringGreen, 10);
		GUILayout.EndArea();

		GUILayout.BeginArea(new Rect(260, 50, 120, 40));
		inputStringRed = GUILayout.TextField(inputStringRed, 10);
		GUILayout.EndArea();

		// Restoring stops the scale from affecting GUI drawn after this.
		GUI.matrix = svMat; // restore matrix
	}

	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit2D hit = Physics2D.GetRayIntersection(ray);
			// Every colour button runs this same check, so only the instance whose own object was
			// hit reacts.
			if(hit.collider != null && hit.collider.name == transform.name)
			{
				transform.GetComponent<ButtonEffect>().RunButton();

				// From the starting 2, the first click wraps to 0.
				num++;
				if(num > 2)
				{
					num = 0;
				}

				spriteRenderer.sprite = playerType[num];
				
				
				// Index 0 is the AI choice, so its style button is shown and made clickable, and
				// AIChooseScript then adds the colour to hashAI.
				if(num == 0) 
				{
					// AI
					if(transform.name == "blue") 
					{
						GameObject.Find("AI_Blue").renderer.enabled = true;
						GameObject.Find("AI_Blue").collider2D.enabled = true;
					}
					else if(transform.name == "yellow") 
					{
						GameObject.Find("AI_Yellow").renderer.enabled = true;
						GameObject.Find("AI_Yellow").collider2D.enabled = true;
					}
					else if(transform.name == "green") 
					{
						GameObject.Find("AI_Green").renderer.enabled = true;
						GameObject.Find("AI_Green").collider2D.enabled = true;
					}
					else if(transform.name == "red") 
					{
						GameObject.Find("AI_Red").renderer.enabled = true;
						GameObject.Find("AI_Red").collider2D.enabled = true;
					}
				}
				else if(num == 1 || num == 2) 
				{
					if(transform.name == "blue") 
					{
						GameObject.Find("AI_Blue").renderer.enabled = false;
						GameObject.Find("AI_Blue").collider2D.enabled = false;
					}
					else if(transform.name == "yellow") 
					{
						GameObject.Find("AI_Yellow").renderer.enabled = false;
						GameObject.Find("AI_Yellow").collider2D.enabled = false;
					}
					else if(transform.name == "green") 
					{
						GameObject.Find("AI_Green").renderer.enabled = false;
						GameObject.Find("AI_Green").collider2D.enabled = false;
					}
					else if(transform.name == "red") 
					{
						GameObject.Find("AI_Red").renderer.enabled = false;
						GameObject.Find("AI_Red").collider2D.enabled = false;
					}
				}

				

				// The collider name equals transform.name here, so the key is this button's
				// colour.
				if(!hash.ContainsKey(hit.collider.name))
				{
					hash.Add(hit.collider.name, num);
				}
				else
				{
					hash[hit.collider.name] = num;
				}
			}
		}
	}
}
