/*
 * Runs the die while Dice.rolledNum is 0 and no move is in progress. A roll starts from a click on
 * the die when GameManager.ThisGroupIsCPU is false for groupTurn, or from CPUBeginRoll. A
 * coroutine flips random faces every 0.1 seconds while a frame countdown runs. When the countdown
 * ends, the last face shown becomes rolledNum and GameManager.playingGuess is set.
 */
using UnityEngine;
using System.Collections;

public class Dice : MonoBehaviour {
	
	private SpriteRenderer spriteRenderer;
	public static int rolledNum = 0;
	private int diceNum;
	private bool isRolling;
	/// <summary>
	/// Frames left in the current roll; starts at Constant.timeDiceRolling and is reset to it after
	/// each roll.
	/// </summary>
	private int timer = Constant.timeDiceRolling;
	
	public Sprite[] diceNumList = new Sprite[6];

	void Awake()
	{
		spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
	}
	
	// Use this for initialization
	void Start () {
	}

	void OnMouseDown()
	{
		// Outside Android, holding a digit key 1 to 6 while clicking the die sets that result
		// directly; with several keys held, the lowest wins because Alpha1 is checked last.
		if(Application.platform != RuntimePlatform.Android)
		{
			if (Input.GetKey(KeyCode.Alpha6))
			{
				rolledNum = 6;
				isRolling = false;
				GameManager.playingGuess = true;
			}
			if (Input.GetKey(KeyCode.Alpha5))
			{
				rolledNum = 5;
				isRolling = false;
				GameManager.playingGuess = true;
			}
			if (Input.GetKey(KeyCode.Alpha4))
			{
				rolledNum = 4;
				isRolling = false;
				GameManager.playingGuess = true;
			}
			if (Input.GetKey(KeyCode.Alpha3))
			{
				rolledNum = 3;
				isRolling = false;
				GameManager.playingGuess = true;
			}
			if (Input.GetKey(KeyCode.Alpha2))
			{				
				rolledNum = 2;
				isRolling = false;
				GameManager.playingGuess = true;
			}
			if (Input.GetKey(KeyCode.Alpha1))
			{
				rolledNum = 1;
				isRolling = false;
				GameManager.playingGuess = true;
			}
		}
	}

	// Update is called once per frame
	void Update () 
	{
		if(rolledNum == 0)
		{	
			if(GameManager.isMoving == false)
			{
				
				if(	!isRolling
				 && !GameManager.ThisGroupIsCPU(GameManager.groupTurn)
				 && Input.GetMouseButtonDown(0))
				{
					
					Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					RaycastHit2D hit = Physics2D.GetRayIntersection(ray);
					
					if(hit.collider != null && hit.collider.tag == "Dice")
					{						
						BeginRoll();
					}
				}
				
				if(isRolling)
				{
					timer--;
					if(timer <= 0)
					{					
						// diceNum is the 0-based face last shown, so face index 5 gives a roll of
						// 6.
						rolledNum = diceNum + 1;
						isRolling = false;
						GameManager.playingGuess = true;
						timer = Constant.timeDiceRolling;
					}
				}
			}
		}
	}
	
	private IEnumerator Roll()
	{
		while(isRolling)
		{
			diceNum = Random.Range(0, 6);
			spriteRenderer.sprite = diceNumList[diceNum];
			// isRolling is checked again after each wait, so the loop ends within 0.1 seconds of
			// the countdown clearing it.
			yield return new WaitForSeconds(0.1f);
		}
	}

	internal void BeginRoll()
	{
		isRolling = true;
		SoundEffectsHelper.Instance.MakeDiceSound();
		StartCoroutine(Roll());
	}

	internal void CPUBeginRoll()
	{
		Invoke("BeginRoll", Constant.timeCPUWaitToRoll);
	}
}
