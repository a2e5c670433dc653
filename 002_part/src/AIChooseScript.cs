/*
 * Lets the player pick a computer play style for each colour whose style button is showing. It
 * keeps the shared static table hashAI holding one entry per visible button. Start hides all four
 * buttons, and ChooseColour shows or hides them. Each Update first handles a click that cycles one
 * colour's style, then adds or removes table keys to match which buttons are visible.
 */
using UnityEngine;
using System.Collections;

public class AIChooseScript : MonoBehaviour {

	/// <summary>
	/// Style index per colour, in AIType order blue, yellow, green, red; each wraps within 0..3 so
	/// it always indexes AITypeSprite.
	/// </summary>
	private int num1 = 0, num2 = 0, num3 = 0, num4 = 0;
	public Transform[] AIType = new Transform[4];
	public Sprite[] AITypeSprite = new Sprite[4];
	/// <summary>
	/// Keys are colour names and values are style indices; only colours whose button renderer is
	/// enabled are present.
	/// </summary>
	internal static Hashtable hashAI;

	void Start()
	{
		// Buttons start hidden and unclickable, so the table begins empty.
		AIType[0].gameObject.renderer.enabled = false;
		AIType[0].gameObject.collider2D.enabled = false;
		AIType[1].gameObject.renderer.enabled = false;
		AIType[1].gameObject.collider2D.enabled = false;
		AIType[2].gameObject.renderer.enabled = false;
		AIType[2].gameObject.collider2D.enabled = false;
		AIType[3].gameObject.renderer.enabled = false;
		AIType[3].gameObject.collider2D.enabled = false;

		hashAI = new Hashtable();
	}

	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit2D hit = Physics2D.GetRayIntersection(ray);
			if(hit.collider != null && hit.collider.name == "AI_Blue")
			{
				hit.transform.GetComponent<ButtonEffect>().RunButton();

				// Cycles 0,1,2,3,0: from 3 the increment gives 4, which resets to 0.
				num1++;
				if(num1 > 3)
					num1 = 0;
				AIType[0].GetComponent<SpriteRenderer>().sprite = AITypeSprite[num1];

				// Only an existing key is updated here; a missing key is added by the sync pass
				// below with the same value.
				if(hashAI.ContainsKey("blue"))
				{
					hashAI["blue"] = num1;
				}
			}
			else if(hit.collider != null && hit.collider.name == "AI_Yellow")
			{
				hit.transform.GetComponent<ButtonEffect>().RunButton();

				num2++;
				if(num2 > 3)
					num2 = 0;
				AIType[1].GetComponent<SpriteRenderer>().sprite = AITypeSprite[num2];

				if(hashAI.ContainsKey("yellow"))
				{
					hashAI["yellow"] = num2;
				}
			}
			else if(hit.collider != null && hit.collider.name == "AI_Green")
			{
				hit.transform.GetComponent<ButtonEffect>().RunButton();

				num3++;
				if(num3 > 3)
					num3 = 0;
				AIType[2].GetComponent<SpriteRenderer>().sprite = AITypeSprite[num3];

				if(hashAI.ContainsKey("green"))
				{
					hashAI["green"] = num3;
				}
			}
			else if(hit.collider != null && hit.collider.name == "AI_Red")
			{
				hit.transform.GetComponent<ButtonEffect>().RunButton();

				num4++;
				if(num4 > 3)
					num4 = 0;
				AIType[3].GetComponent<SpriteRenderer>().sprite = AITypeSprite[num4];

				if(hashAI.ContainsKey("red"))
				{
					hashAI["red"] = num4;
				}
			}
		}

		// Sync pass: a shown button's colour is added once with its current index and a hidden one
		// is removed, so hiding and reshowing a button keeps its last chosen index.
		if(AIType[0].gameObject.renderer.enabled)
		{
			if(!hashAI.ContainsKey("blue"))
			{
				hashAI.Add("blue", num1);
			}
		}
		else
		{
			if(hashAI.ContainsKey("blue"))
			{
				hashAI.Remove("blue");
			}
		}
		
		if(AIType[1].gameObject.renderer.enabled)
		{
			if(!hashAI.ContainsKey("yellow"))
			{
				hashAI.Add("yellow", num2);
			}
		}
		else
		{
			if(hashAI.ContainsKey("yellow"))
			{
				hashAI.Remove("yellow");
			}
		}
		
		if(AIType[2].gameObject.renderer.enabled)
		{
			if(!hashAI.ContainsKey("green"))
			{
				hashAI.Add("green", num3);
			}
		}
		else
		{
			if(hashAI.ContainsKey("green"))
			{
				hashAI.Remove("green");
			}
		}
		
		if(AIType[3].gameObject.renderer.enabled)
		{
			if(!hashAI.ContainsKey("red"))
			{
				hashAI.Add("red", num4);
			}
		}
		else
		{
			if(hashAI.ContainsKey("red"))
			{
				hashAI.Remove("red");
			}
		}
	}
}
