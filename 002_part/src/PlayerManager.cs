/*
 * Runs one player group's turn. Each frame, while this group holds GameManager.groupTurn, a die
 * has been rolled and GameManager.playingGuess is set, it collects the horses whose
 * IsAvailableMoving is true. If any can move, it clears playingGuess so this check runs once per
 * roll, and for a CPU group it marks one horse through isCPUOrderMoving. If none can move, a roll
 * of 1 or 6 continues the turn and any other roll ends it. CheckWin shows a medal once the four
 * movedNum values add up to 242.
 */
using UnityEngine;
using System.Collections;

enum GroupState {CPU, Offline, Human};
enum HorseCharacteristic {Dumb, Cowardly, Aggressive, Wise};
/// <summary>
/// The strategy arrays compare these values as ints, so this order (NoMove 0 through StableUp 7)
/// must stay fixed.
/// </summary>
enum HorseMovingType {NoMove, Normal, StableOut, FirstMove, StableOutKick, Kick, GoHome, StableUp}

public class PlayerManager : MonoBehaviour {
	public int group;
	public Transform horse1;
	public Transform horse2;
	public Transform horse3;
	public Transform horse4;
	public Transform medal;
	internal bool isWin = false;
	internal bool isCPU = false; 
	internal HorseCharacteristic characteristic;
	private int cpuRandomHorse;
	private ArrayList AvailableHorses;
	// Use this for initialization
	void Start () {
		AvailableHorses = new ArrayList ();
		medal.gameObject.SetActive (false);
		if (GameManager.groupTurn == group) {
			GameManager.OpenTurnGroupAnimate(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (GameManager.groupTurn == group && Dice.rolledNum != 0 && GameManager.playingGuess == true) {
			// A fresh list is built for each roll, so horses that could move on an earlier roll
			// are not kept.
			AvailableHorses = new ArrayList();
			if(horse1.GetComponent<HorseMoving>().IsAvailableMoving()){
				AvailableHorses.Add(horse1.GetComponent<HorseMoving>());
			}
			if(horse2.GetComponent<HorseMoving>().IsAvailableMoving()){
				AvailableHorses.Add(horse2.GetComponent<HorseMoving>());
			}
			if(horse3.GetComponent<HorseMoving>().IsAvailableMoving()){
				AvailableHorses.Add(horse3.GetComponent<HorseMoving>());
			}
			if(horse4.GetComponent<HorseMoving>().IsAvailableMoving()){
				AvailableHorses.Add(horse4.GetComponent<HorseMoving>());
			}
			if(AvailableHorses.Count>0){
				GameManager.playingGuess = false;
				if(isCPU){
					OrderHorseMoveBasedOnCharacteristic();
				}
			}
			else{
				if(Dice.rolledNum==1 || Dice.rolledNum==6){
					GameManager.ContinueTurn();
				}
				else{
					GameManager.EndTurn();
				}
			}
		}
	}
	
	internal void OpenTurnAnimate (bool openTurnAnimate) {
		horse1.GetComponent<HorseMoving> ().OpenTurnAnimate (openTurnAnimate);
		horse2.GetComponent<HorseMoving> ().OpenTurnAnimate (openTurnAnimate);
		horse3.GetComponent<HorseMoving> ().OpenTurnAnimate (openTurnAnimate);
		horse4.GetComponent<HorseMoving> ().OpenTurnAnimate (openTurnAnimate);
	}
	internal void CheckWin() {
		// The isWin guard makes the medal and the numberOfWinner increment happen once per group.
		if (isWin == false && GameManager.numberOfWinner <= GameManager.numberOfPlayer && horse1.GetComponent<HorseMoving> ().movedNum + horse2.GetComponent<HorseMoving> ().movedNum + horse3.GetComponent<HorseMoving> ().movedNum + horse4.GetComponent<HorseMoving> ().movedNum == 242) {
			// The colour index is numberOfWinner before its increment, minus one, so each later
			// winner gets the next colour.
			medal.GetComponent<Medal>().ChangeColor(GameManager.numberOfWinner-1);
			medal.gameObject.SetActive(true);
			GameManager.numberOfWinner++;
			isWin = true;
			if(Dice.rolledNum==1 || Dice.rolledNum==6){
				GameManager.EndTurn();
			}
			SoundEffectsHelper.Instance.MakeWinSound();
		}
	}
	void OrderHorseMoveBasedOnCharacteristic() {
		if (characteristic == HorseCharacteristic.Dumb) {
			// The int Random.Range excludes its upper bound, so with 3 available horses the index
			// is 0, 1 or 2.
			cpuRandomHorse = Random.Range (0, AvailableHorses.Count);
			((HorseMoving)AvailableHorses[cpuRandomHorse]).isCPUOrderMoving = true;
		} else if (characteristic == HorseCharacteristic.Cowardly) {
			CPUOrderHorseMoving(Constant.CowardlyStrategy);
		} else if (characteristic == HorseCharacteristic.Aggressive) {
			CPUOrderHorseMoving(Constant.AggressiveStrategy);
		} else if (characteristic == HorseCharacteristic.Wise) {
			CPUOrderHorseMoving(Constant.WiseStrategy);
		}
	}
	/// <summary>
	/// Walks the strategy in priority order, and for each entry scans the available horses for a
	/// matching NextMovingType. A match is taken 9 times in 10, because Random.Range(1, 11) gives 1
	/// to 10 and only 1 skips it. A skipped match is remembered in lastMovingType. A Wise CPU
	/// instead picks at once any horse with movedNum over 45.
	/// </summary>
	void CPUOrderHorseMoving(int[] strategy) {
		int chosenMovingType = 0;
		int lastMovingType = 0;
		bool strategyIsComplete = true;
		bool extraToWin = false;
		for (int strategyIndex = 0; strategyIndex < strategy.Length && strategyIsComplete; strategyIndex++) {
			for(int j = 0; j < AvailableHorses.Count && strategyIsComplete; j++){
				if(characteristic == HorseCharacteristic.Wise && ((HorseMoving)AvailableHorses[j]).movedNum > 45) {
					((HorseMoving)AvailableHorses[j]).isCPUOrderMoving = true;
					extraToWin = true;
					strategyIsComplete = false;
				}
				else if(strategy[strategyIndex] == (int)((HorseMoving)AvailableHorses[j]).NextMovingType){
					// Example: the strategy is {Kick, Normal}, Kick matches but rolls 1, and
					// Normal matches and rolls 7. Normal is chosen.
					if(Random.Range(1, 11) != 1){
						chosenMovingType = strategy[strategyIndex];
						strategyIsComplete = false;
					}
					lastMovingType = strategy[strategyIndex];
				}
			}
		}

		if (extraToWin == false) {
			if (strategyIsComplete) {
				// No match was accepted, so the lowest-priority type that matched is used.
				chosenMovingType = lastMovingType;
			}

			for (int i = 0; i < AvailableHorses.Count; i++) {
				if (chosenMovingType != (int)((HorseMoving)AvailableHorses [i]).NextMovingType) {
					AvailableHorses.RemoveAt (i);
					// Step back because RemoveAt shifts the next element into slot i, which must
					// still be checked.
					i--;
				}
			}
			// Several horses can share the chosen type, so one of them is picked at random.
			int chosenHorseIndex = Random.Range (0, AvailableHorses.Count);
			((HorseMoving)AvailableHorses [chosenHorseIndex]).isCPUOrderMoving = true;
		}
	}
}
