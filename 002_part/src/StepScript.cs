using UnityEngine;

public class StepScript : MonoBehaviour {
	internal Transform horseStanding;
	// Use this for initialization
	void Start () {
		horseStanding = null;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
