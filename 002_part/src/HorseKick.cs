/*
 * Sends a horse back to its stable spot when another horse lands on it. BeKick resets its
 * HorseMoving path, plays the kick animation and sets isMoving. Update then eases the horse toward
 * the position recorded in Start until it arrives or isStopKickMoving is set.
 */
using UnityEngine;

public class HorseKick : MonoBehaviour {
	private bool isKicked;
	private float moveDuration = 10;
	private Vector2 stablePos;
	private float startTime;
	private float t;
	private Vector2 horsePos;
	internal Animator animator;
	internal bool isStopKickMoving;

	// Use this for initialization
	void Start () {
		isStopKickMoving = false;
		stablePos = transform.position;
		animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		if (isKicked){
			horsePos = new Vector2(transform.position.x,transform.position.y);
			if (Vector2.Distance(horsePos,stablePos) > 0.001f && !isStopKickMoving){ 
				MoveTo(stablePos);
			} else {
				isKicked = false;
			}
		} 
	}

	internal void BeKick(){
		isKicked = true;
		isStopKickMoving = false;
		startTime = Time.time;
		GameManager.isMoving = true;
		transform.GetComponent<HorseMoving>().GoStableState();
		animator.SetTrigger("Kick_Horse");
	}

	private void MoveTo(Vector3 target){		
		// t grows over 10 seconds, while each frame eases from the current position, so every
		// frame covers a growing share of the remaining distance.
		t = (Time.time-startTime)/moveDuration;
		transform.position = new Vector3(Mathf.SmoothStep(transform.position.x,stablePos.x,t),
		                                 Mathf.SmoothStep(transform.position.y,stablePos.y,t),
		                                 transform.position.z);
	}
}
