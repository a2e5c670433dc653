/*
 * Gives a button a press animation: RunButton marks a point 0.1 units below the current position,
 * and each frame the object slides down to it and back up at 4 units per second.
 */
using UnityEngine;

public class ButtonEffect : MonoBehaviour {

	bool wasDone = true;
	bool wasDown ;
	Vector3 downPos;
	Vector3 upPos;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (!wasDone){
			MoveButton();
		}
	}

	private void MoveButton(){
		if (!wasDown && Vector2.Distance(transform.position,downPos) > 0.00001){
			transform.position = Vector3.MoveTowards(transform.position,downPos,4*Time.deltaTime);
		} else {
			wasDown = true;
			// wasDown stays true once set, so the return trip never falls back into the downward
			// branch.
			if (Vector2.Distance(transform.position,upPos) > 0.00001){
				transform.position = Vector3.MoveTowards(transform.position,upPos,4*Time.deltaTime);
			} else {
				wasDone = true;
			}
		}
	}

	public void RunButton(){
		wasDown = false;
		wasDone = false;
		downPos = new Vector3(transform.position.x,transform.position.y-0.1f,transform.position.z);
		upPos = new Vector3(transform.position.x,transform.position.y,transform.position.z);
	}
}
