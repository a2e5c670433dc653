/*
 * Holds the shared turn state for a four-group board game and drives the order of turns. Awake
 * copies each colour's player state and CPU characteristic from ChooseColour.hash and
 * AIChooseScript.hashAI into static fields, mapping blue, yellow, green and red to groups 1 to 4.
 * Start picks the first group that is not offline, hides offline groups, marks CPU ones and opens
 * that group's turn. Horse scripts call EndTurn or ContinueTurn when a move ends. These reset
 * isMoving, playingGuess and Dice.rolledNum, which other scripts poll each frame.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {
	public  static int groupTurn = 1; //Seting turn for Group1 first
	public static bool isMoving ;   //ghi nhan trang thai quan co co dang di chuyen hay khong
	/// <summary>
	/// Reset to 1 in Start. Update ends the game once it exceeds numberOfPlayer - 1, so with 3
	/// players the game ends when it reaches 3.
	/// </summary>
	internal static int numberOfWinner = 1;
	/// <summary>
	/// Counted afresh in each Awake as the ChooseColour.hash entries whose value is not 1.
	/// </summary>
	internal static int numberOfPlayer;
	internal static GroupState groupState1;
	internal static GroupState groupState2;
	internal static GroupState groupState3;
	/// <summary>
	/// Keeps this default only if ChooseColour.hash has no red key.
	/// </summary>
	internal static GroupState groupState4 = GroupState.Human;
	internal static HorseCharacteristic characteristicGroup1;
	internal static HorseCharacteristic characteristicGroup2;
	internal static HorseCharacteristic characteristicGroup3;
	internal static HorseCharacteristic characteristicGroup4;
	public static bool playingGuess;

	private Vector3 scale; // Init value for On GUI()
	private Matrix4x4 svMat; // Save current matrix
	public Texture2D myTexture; // Debug texture object
	
	//Declare transform of group and dice
	public Transform Group1;
	public Transform Group2;
	public Transform Group3;
	public Transform Group4;
	public Transform RollingDice;
	public Transform Menu;

	/// <summary>
	/// Reference layout size. OnGUI scales the GUI matrix by screen size divided by these values,
	/// so the name boxes keep their relative place at any resolution.
	/// </summary>
	private float originalWidth = 400;
	private float originalHeight = 683;

	void Awake(){ //Called when game flow start loading level Screen
		numberOfPlayer = 0;
		// Keys are compared as strings against the four colour names, and values are cast through
		// int. Any entry whose value is not 1 adds to numberOfPlayer, whatever its key.
		System.Collections.IDictionaryEnumerator myEnumerator = ChooseColour.hash.GetEnumerator();
		while (myEnumerator.MoveNext())
		{
			if (myEnumerator.Key.ToString() == "blue"){
				groupState1 = (GroupState)(int) myEnumerator.Value;
			}
			if (myEnumerator.Key.ToString() == "yellow"){
				groupState2 = (GroupState)(int) myEnumerator.Value;
			}
			if (myEnumerator.Key.ToString() == "green"){
				groupState3 = (GroupState)(int) myEnumerator.Value;				
			}
			if (myEnumerator.Key.ToString() == "red"){
				groupState4 = (GroupState)(int) myEnumerator.Value;
			}
			if ((int) myEnumerator.Value!=1){
				numberOfPlayer++;
			}
		}

		// Uses the same colour-to-group mapping as above. A characteristic is read for every
		// colour, but GroupStateManage applies it only to CPU groups.
		System.Collections.IDictionaryEnumerator myEnumerator2 = AIChooseScript.hashAI.GetEnumerator();
		while (myEnumerator2.MoveNext())
		{
			if (myEnumerator2.Key.ToString() == "blue"){
				characteristicGroup1 = (HorseCharacteristic)(int) myEnumerator2.Value;
			}
			if (myEnumerator2.Key.ToString() == "yellow"){
				characteristicGroup2 = (HorseCharacteristic)(int) myEnumerator2.Value;
			}
			if (myEnumerator2.Key.ToString() == "green"){
				characteristicGroup3 = (HorseCharacteristic)(int) myEnumerator2.Value;				
			}
			if (myEnumerator2.Key.ToString() == "red"){
				characteristicGroup4 = (HorseCharacteristic)(int) myEnumerator2.Value;
			}
		}	
	}
	// Use this for initialization
	void Start () {
		// Statics keep their values when the level loads again, so every turn flag is reset here.
		wasRunEndGame = false;
		Time.timeScale = 1;
		// Checks groups in order. Group 4 is chosen without looking at its state.
		if (groupState1 != GroupState.Offline){
			groupTurn = 1;
		} else {
			if (groupState2 != GroupState.Offline){
				groupTurn = 2;
			} else {	
				if (groupState3 != GroupState.Offline) {
					groupTurn = 3;
				} else {
					groupTurn = 4;
				}
			}
		}
		isMoving = false;
		playingGuess = false;
		Dice.rolledNum = 0;
		numberOfWinner = 1;
		// Control state of group, if a group is offline, then it doesn't play.
		GroupStateManage(); 

		// The turn animation is delayed by half a second, but a CPU first turn starts rolling at
		// once.
		Invoke("OpenTurnGroupAnimate2",0.5f);
		if (ThisGroupIsCPU(groupTurn)){
			GameObject.Find("Dice").GetComponent<Dice>().BeginRoll();
		}
	}

	void Update(){
		// wasRunEndGame lets EndGame be scheduled only once, one second later. For example, with 4
		// players this happens when numberOfWinner reaches 4.
		if (!wasRunEndGame && numberOfWinner > numberOfPlayer - 1){
			Invoke("EndGame",1);
			wasRunEndGame = true;
		}
	}

	bool wasRunEndGame;
	void OnGUI(){
		// For example, on an 800x1366 screen both factors are 2, so each 120x40 box is drawn at
		// 240x80.
		scale.x = Screen.width / originalWidth; // calculate h_scale
		scale.y = Screen.height / originalHeight; // calculate v_scale
		scale.z = 1;
		svMat = GUI.matrix ; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		// Configure test skin 
		GUI.skin.box.fontSize = 20;
		GUI.skin.box.normal.textColor = Color.red;
		GUI.skin.box.normal.background = myTexture;
		
		// Name boxes in reference coordinates: blue at upper left, yellow at lower left, green at
		// lower right, red at upper right.
		GUILayout.BeginArea(new Rect(10, 140, 120, 40));
		GUILayout.Box(ChooseColour.inputStringBlue);
		GUILayout.EndArea();

		GUILayout.BeginArea(new Rect(10, 520, 120, 40));
		GUILayout.Box(ChooseColour.inputStringYellow);
		GUILayout.EndArea();

		GUILayout.BeginArea(new Rect(270, 520, 120, 40));
		GUILayout.Box(ChooseColour.inputStringGreen);
		GUILayout.EndArea();

		GUILayout.BeginArea(new Rect(270, 140, 120, 40));
		GUILayout.Box(ChooseColour.inputStringRed);
		GUILayout.EndArea();

	// Restore matrix before returning
		GUI.matrix = svMat ; // restore matrix
	}
	
	/// <summary>
	/// Checks the current group for a win and clears the move state. It then advances groupTurn to
	/// the next group whose PlayerManager.isWin is false, wrapping through GroupNumControl. Offline
	/// groups were marked isWin, so they are skipped as well. The old group's turn animation is
	/// closed before groupTurn changes, and the new group's is opened after.
	/// </summary>
	internal static void EndTurn(){
		CheckWin();
		isMoving = false;
		playingGuess = true;
		Dice.rolledNum = 0;
		OpenTurnGroupAnimate(false);
		// For example, groupTurn 4 with next 1 gives group 1; if group 1 has won, next 2 gives
		// group 2.
		for (int next=1;;next++){
			if (!GetGroupTranform(GroupNumControl(groupTurn+next)).GetComponent<PlayerManager>().isWin){
				groupTurn = GroupNumControl(groupTurn+next);
				break;
			}
		}
		OpenTurnGroupAnimate(true);

		if (ThisGroupIsCPU(groupTurn)){
			GameObject.Find("Dice").GetComponent<Dice>().CPUBeginRoll();
		}
	}

	/// <summary>
	/// Does the same reset as EndTurn but keeps groupTurn, so the same group rolls again.
	/// </summary>
	internal static void ContinueTurn(){
		CheckWin();
		isMoving = false;
		playingGuess = true;
		Dice.rolledNum = 0;
		OpenTurnGroupAnimate(true);

		if (ThisGroupIsCPU(groupTurn)){
			GameObject.Find("Dice").GetComponent<Dice>().CPUBeginRoll();
		}
	}

	/// <summary>
	/// Returns the board step where a group's horses enter. Any group number outside 1 to 4 gives
	/// 0.
	/// </summary>
	internal static int BeginStepOfGroup(int horseGroup){
		switch (horseGroup) {
		case 1:
			return Constant.group_1_Begin;
		case 2:
			return Constant.group_2_Begin;
		case 3:
			return Constant.group_3_Begin;
		case 4:
			return Constant.group_4_Begin;
		}
		return 0;
	}

	/// <summary>
	/// Maps a step count onto the 56-step ring numbered 1 to 56. For example, 57 gives 1 and 112
	/// gives 56.
	/// </summary>
	internal static int StepNumControl(int num){
		int step = num%56;
		if (step == 0) {step = 56;}
		return step;
	}

	/// <summary>
	/// Maps a number onto groups 1 to 4. For example, 5 gives 1 and 8 gives 4.
	/// </summary>
	internal static int GroupNumControl(int num){
		int group = num%4;
		if (group == 0){group = 4;}
		return group;
	}
	
	/// <summary>
	/// Static so the static turn methods can call it. It therefore finds the group by GameObject
	/// name, while OpenTurnGroupAnimate2 uses the inspector references.
	/// </summary>
	internal static void OpenTurnGroupAnimate(bool openTurnAnimate){
		switch (groupTurn) {
		case 1:
			GameObject.Find("Group1").GetComponent<PlayerManager>().OpenTurnAnimate(openTurnAnimate);
			break;
		case 2:
			GameObject.Find("Group2").GetComponent<PlayerManager>().OpenTurnAnimate(openTurnAnimate);
			break;
		case 3:
			GameObject.Find("Group3").GetComponent<PlayerManager>().OpenTurnAnimate(openTurnAnimate);
			break;
		case 4:
			GameObject.Find("Group4").GetComponent<PlayerManager>().OpenTurnAnimate(openTurnAnimate);
			break;
		}
	}
	
	void OpenTurnGroupAnimate2(){
		switch (groupTurn) {
		case 1:
			Group1.GetComponent<PlayerManager>().OpenTurnAnimate(true);
			break;
		case 2:
			Group2.GetComponent<PlayerManager>().OpenTurnAnimate(true);
			break;
		case 3:
			Group3.GetComponent<PlayerManager>().OpenTurnAnimate(true);
			break;
		case 4:
			Group4.GetComponent<PlayerManager>().OpenTurnAnimate(true);
			break;
		}
	}

	internal static Transform GetGroupTranform(int group){
		switch (group) {
		case 1:
			return GameObject.Find("Group1").transform;
		case 2:
			return GameObject.Find("Group2").transform;
		case 3:
			return GameObject.Find("Group3").transform;
		case 4:
			return GameObject.Find("Group4").transform;			
		}
		return null;
	}

	/// <summary>
	/// Checks only the group whose turn it is, so it must run before groupTurn moves on.
	/// </summary>
	internal static void CheckWin(){
		switch (groupTurn) {
		case 1:
			GameObject.Find("Group1").GetComponent<PlayerManager>().CheckWin();
			break;
		case 2:
			GameObject.Find("Group2").GetComponent<PlayerManager>().CheckWin();
			break;
		case 3:
			GameObject.Find("Group3").GetComponent<PlayerManager>().CheckWin();
			break;
		case 4:
			GameObject.Find("Group4").GetComponent<PlayerManager>().CheckWin();
			break;
		}
	}

	/// <summary>
	/// An offline group is treated as already won, so EndTurn skips it, and its four horses are
	/// hidden. CPU groups get isCPU and the characteristic read in Awake.
	/// </summary>
	private void GroupStateManage()
	{
		if (groupState1 == GroupState.Offline) {
			Group1.GetComponent<PlayerManager>().isWin = true;
			Group1.GetComponent<PlayerManager>().horse1.renderer.enabled = false;
			Group1.GetComponent<PlayerManager>().horse2.renderer.enabled = false;
			Group1.GetComponent<PlayerManager>().horse3.renderer.enabled = false;
			Group1.GetComponent<PlayerManager>().horse4.renderer.enabled = false;
		} else 
		if (groupState1 == GroupState.CPU){
			Group1.GetComponent<PlayerManager>().isCPU = true;
			Group1.GetComponent<PlayerManager>().characteristic = characteristicGroup1;
		}

		if (groupState2 == GroupState.Offline) {
			Group2.GetComponent<PlayerManager>().isWin = true;
			Group2.GetComponent<PlayerManager>().horse1.renderer.enabled = false;
			Group2.GetComponent<PlayerManager>().horse2.renderer.enabled = false;
			Group2.GetComponent<PlayerManager>().horse3.renderer.enabled = false;
			Group2.GetComponent<PlayerManager>().horse4.renderer.enabled = false;
		} else 
		if (groupState2 == GroupState.CPU){
			Group2.GetComponent<PlayerManager>().isCPU = true;
			Group2.GetComponent<PlayerManager>().characteristic = characteristicGroup2;
		}

		
		if (groupState3 == GroupState.Offline) {
			Group3.GetComponent<PlayerManager>().isWin = true;
			Group3.GetComponent<PlayerManager>().horse1.renderer.enabled = false;
			Group3.GetComponent<PlayerManager>().horse2.renderer.enabled = false;
			Group3.GetComponent<PlayerManager>().horse3.renderer.enabled = false;
			Group3.GetComponent<PlayerManager>().horse4.renderer.enabled = false;
		} else 
		if (groupState3 == GroupState.CPU){
			Group3.GetComponent<PlayerManager>().isCPU = true;
			Group3.GetComponent<PlayerManager>().characteristic = characteristicGroup3;
		}

		if (groupState4 == GroupState.Offline) {
			Group4.GetComponent<PlayerManager>().isWin = true;
			Group4.GetComponent<PlayerManager>().horse1.renderer.enabled = false;
			Group4.GetComponent<PlayerManager>().horse2.renderer.enabled = false;
			Group4.GetComponent<PlayerManager>().horse3.renderer.enabled = false;
			Group4.GetComponent<PlayerManager>().horse4.renderer.enabled = false;
		} else 
		if (groupState4 == GroupState.CPU){
			Group4.GetComponent<PlayerManager>().isCPU = true;
			Group4.GetComponent<PlayerManager>().characteristic = characteristicGroup4;
		}
	}

	/// <summary>
	/// Builds the name from "Group" plus the number, so only 1 to 4 matches a scene object.
	/// </summary>
	internal static bool ThisGroupIsCPU(int group){
		return GameObject.Find("Group"+group).GetComponent<PlayerManager>().isCPU;
	}

	void EndGame(){
		Time.timeScale = 0;
		Menu.gameObject.SetActive(true);
	}
}
