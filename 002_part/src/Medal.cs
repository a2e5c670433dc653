/*
 * Switches its sprite to the medalColor entry at the given index, 0 to 2 for three sprites.
 */
using UnityEngine;

public class Medal : MonoBehaviour {
	public Sprite[] medalColor= new Sprite[3];
	SpriteRenderer spriteRenderer;

	void Awake(){
		spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
	}


	// Update is called once per frame
	void Update () {
	
	}
	void Start () {
		
	}

	internal void ChangeColor(int num){
		spriteRenderer.sprite = medalColor[num];
	}
}
