/*
 * Each frame shows the sprite for GameManager.groupTurn while the die waits for a roll, and sprite
 * 0 once a roll is made or a piece is moving.
 */
using UnityEngine;

public class DiceBGTurn : MonoBehaviour 
{	
	private SpriteRenderer diceBGTurnSpriteRenderer;
	public Sprite[] diceBGTurnSprite = new Sprite[5];
	
	void Awake()
	{
		diceBGTurnSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
	}
	
	// Use this for initialization
	void Start () 
	{
		
	}

	// Update is called once per frame
	void Update () 
	{
		if(Dice.rolledNum == 0 && !GameManager.isMoving)
		{
			ChangeBGTurnSprite(GameManager.groupTurn);
		}
		else
		{
			ChangeBGTurnSprite(0);
		}
	}

	internal void ChangeBGTurnSprite(int index)
	{
		// The index must be valid for diceBGTurnSprite.
		diceBGTurnSpriteRenderer.sprite = diceBGTurnSprite[index];
	}
}
