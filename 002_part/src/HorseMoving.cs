/*
 * Moves one horse along the board in response to dice rolls. On its group's turn, once a die is
 * rolled and nothing is moving, a click that passes IsAvailableMoving, or a CPU order, calls
 * HorseRunning. HorseRunning either puts a stabled horse on its entry step for a 1 or 6 or sets
 * moveNum to the roll. Update eases the horse to standStep, and assignNextStep advances one square
 * at a time, into the group's stable_ squares after 56 moves. movingFinished kicks any horse on
 * the final square, claims the square and hands control back to GameManager.
 */
using UnityEngine;

public class HorseMoving : MonoBehaviour {
	private float moveDuration = 0.5f;
	private int moveNum = 0;
	internal int movedNum = 0;
	private int numberStep = 1;
	private int beginStep ;
	public  int horseOfGroup;
	internal Transform standStep;
	private float t;
	private float startTime;
	private bool youGo;
	private Animator animator;
	private Vector2 horsePosition;
	private Vector2 stepPosition;
	/// <summary>
	/// Index of the stable_ square the horse has reached. It stays 0 until the horse passes 56
	/// moves.
	/// </summary>
	private int numberStable = 0;

	internal bool isCPUOrderMoving;
	internal HorseMovingType NextMovingType;

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
		startTime = Time.time;
		GoStableState();
	}
	
	// Update is called once per frame
	void Update () {
		if (GameManager.groupTurn == horseOfGroup){
			if (!GameManager.isMoving && Dice.rolledNum != 0){
				// A CPU order skips the click and the IsAvailableMoving check, and clears itself
				// after one use.
				if (Input.GetMouseButtonDown(0) || isCPUOrderMoving){
					if (isCPUOrderMoving){
						HorseRunning();
						isCPUOrderMoving = false;
					} else {
						Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
						// Only a click whose collider has this horse's name starts a move.
						RaycastHit2D hit = Physics2D.GetRayIntersection(ray);
						if (hit.collider != null){
							if (hit.collider.name == transform.name){
								if (IsAvailableMoving()){
									HorseRunning();
								}
							}
						}
					}
				}
			}
			// moveNum counts the steps still to take. The horse reaches each standStep before the
			// next one is assigned, and the move ends when it arrives with moveNum at 0.
			if (youGo && GameManager.isMoving && moveNum >= 0 && standStep != null) {			
				horsePosition = new Vector2(transform.position.x,transform.position.y);
				stepPosition = new Vector2(standStep.position.x,standStep.position.y);
				if (Vector2.Distance(horsePosition,stepPosition)>0.00001){
					MoveTo(standStep.position);
				} else if (moveNum > 0){
					assignNextStep();
				} else {
					movingFinished ();
				}
			}
		}
	}

	private void HorseRunning(){		
		youGo = true;
		// On a 1 or 6 a stabled horse jumps straight to its entry step, counts that as move 1 and
		// finishes at once, without stepping.
		if (standStep==null && (Dice.rolledNum == 1 || Dice.rolledNum == 6)){
			GetComponent<HorseKick>().isStopKickMoving = true;
			standStep = GameObject.Find("Step_"+GameManager.StepNumControl(beginStep)).transform;
			transform.position = new Vector3(standStep.position.x,standStep.position.y,transform.position.z);
			movedNum = 1;
			movingFinished();
			return;
		}
		if (standStep!=null) {
			moveNum = Dice.rolledNum;
			GameManager.isMoving = true;
			// Frees the square being left, so other horses' checks no longer see it as occupied.
			standStep.GetComponent<StepScript>().horseStanding = null;
			animator.SetBool("Horse_Turn",false);
		}
	}

	private void assignNextStep(){
		movedNum++;
		numberStep ++;
		// Past 56 moves the horse enters its stable squares. For example, a horse at movedNum 55
		// rolling 3 reaches a Step square at 56, then stable_g_1, then stable_g_2.
		if (movedNum > 56) {
			numberStable ++;
			if (horseOfGroup == 1){
				standStep = GameObject.Find("stable_1_"+numberStable).transform;
			} else if (horseOfGroup == 2){
				standStep = GameObject.Find("stable_2_"+numberStable).transform;
			} else if (horseOfGroup == 3){
				standStep = GameObject.Find("stable_3_"+numberStable).transform;
			} else if (horseOfGroup == 4){
				standStep = GameObject.Find("stable_4_"+numberStable).transform;
			}
		}else {
			// numberStep wraps through StepNumControl, so the path runs from Step_56 on to Step_1.
			standStep = GameObject.Find("Step_"+GameManager.StepNumControl(numberStep)).transform;
		}
		moveNum --;
		// Restarting the clock starts MoveTo's easing fresh for each square.
		startTime = Time.time;
		SoundEffectsHelper.Instance.MakeHorseStepSound();
	}

	private void movingFinished(){
		youGo = false;
		if (movedNum == 1){
			SoundEffectsHelper.Instance.MakeHorseBegin();
		}
		// A horse already on the landing square is sent back before this one claims it.
		if (standStep.GetComponent<StepScript>().horseStanding != null){
			SoundEffectsHelper.Instance.MakeHorseKickSound();
			standStep.GetComponent<StepScript>().horseStanding.GetComponent<HorseKick>().BeKick();
		}
		standStep.GetComponent<StepScript>().horseStanding = transform;
		// A 1 or 6 gives the same group another roll.
		if (Dice.rolledNum == 1 || Dice.rolledNum == 6){
			GameManager.ContinueTurn();
		} else {
			GameManager.EndTurn();
		}
	}

	private void MoveTo(Vector3 target){		
		t = (Time.time-startTime)/moveDuration;
		transform.position = new Vector3(Mathf.SmoothStep(transform.position.x,target.x,t), 
		                                 Mathf.SmoothStep(transform.position.y,target.y,t),
		                                 transform.position.z);
	}

	/// <summary>
	/// Decides whether the current roll lets this horse move and records the kind of move in
	/// NextMovingType, which is NoMove when it returns false. A stabled horse may leave on a 1 or 6
	/// if its entry step is empty or holds another group's horse. Inside the stable, the square
	/// number plus the roll must not pass 6, and every square on the way must be empty. On the
	/// ring, squares passed over must be empty, and the landing square may hold only another
	/// group's horse.
	/// </summary>
	internal bool IsAvailableMoving(){
		//This horse hasn't bee moved yet, because it doesn't stand on standstep
		if (standStep==null){
			if (Dice.rolledNum == 1 || Dice.rolledNum == 6){
				//can move
				if (GameObject.Find("Step_"+beginStep).GetComponent<StepScript>().horseStanding == null){
					NextMovingType = HorseMovingType.StableOut;
					return true;
				} else{
					//kick another horse
					if (GameObject.Find("Step_"+beginStep).GetComponent<StepScript>().horseStanding.GetComponent<HorseMoving>().horseOfGroup != horseOfGroup){
						NextMovingType = HorseMovingType.StableOutKick;
						return true;
					}
				}
			}
		}
		//A horse moved already.
		if (standStep!=null){
			bool isAvailable = true;
			//It's moving in Stable and it can go exactly
			if (standStep.name.Split('_')[0] == "stable"){		
				string numOfStandstep = standStep.name.Split('_')[2];
				if (int.Parse(numOfStandstep)+Dice.rolledNum > 6){ //A ngo rut = 2 no van phai dung o o 5
					isAvailable = false;
				} else {
					for (int i = 1;i<=Dice.rolledNum;i++){
						if (GameObject.Find("stable_"+horseOfGroup+"_"+(numberStable+i)).GetComponent<StepScript>().horseStanding != null){
							isAvailable = false;
							break;
						}
					}
					//It can go
					if (isAvailable){
						NextMovingType = HorseMovingType.StableUp;
						return true;
					}
				}
			} else {
				for (int i = 1;i<=Dice.rolledNum;i++){
					if (movedNum + i > 56){
						// numberStep + i - begin + 1 equals movedNum + i, so wrapping it by 56
						// gives the stable index. For example, movedNum 56 and i 1 give 57, which
						// becomes stable square 1.
						if (GameObject.Find("stable_"+horseOfGroup+"_"+GameManager.StepNumControl(numberStep+i-GameManager.BeginStepOfGroup(horseOfGroup)+1)).GetComponent<StepScript>().horseStanding != null){
							isAvailable = false;
							break;
						}
					} else {
						//Check for last halt
						if (i<Dice.rolledNum){
							if (GameObject.Find("Step_"+GameManager.StepNumControl(numberStep+i)).GetComponent<StepScript>().horseStanding != null){
								isAvailable = false;
								break;
							}
						} else if (i==Dice.rolledNum){
							if (GameObject.Find("Step_"+GameManager.StepNumControl(numberStep+i)).GetComponent<StepScript>().horseStanding != null){
								//for normal step kick other horse check..
								if (GameObject.Find("Step_"+GameManager.StepNumControl(numberStep+i)).GetComponent<StepScript>().horseStanding.GetComponent<HorseMoving>().horseOfGroup == horseOfGroup) {
									isAvailable = false;
								}
							}
						}
					}
				}

				//OK, it can move then we need to set its next moveType
				if (isAvailable){
					// Kick is set only for another group's horse, because a same-group horse on
					// the landing square was already ruled out above.
					if (movedNum + Dice.rolledNum > 56){
						NextMovingType = HorseMovingType.GoHome;
					} else if (GameObject.Find("Step_"+GameManager.StepNumControl(numberStep+Dice.rolledNum)).GetComponent<StepScript>().horseStanding != null){
						if (GameObject.Find("Step_"+GameManager.StepNumControl(numberStep+Dice.rolledNum)).GetComponent<StepScript>().horseStanding.GetComponent<HorseMoving>().horseOfGroup != horseOfGroup) {
							NextMovingType = HorseMovingType.Kick;
						}
					}else if (movedNum == 1){
						NextMovingType = HorseMovingType.FirstMove;
					} else {
						NextMovingType = HorseMovingType.Normal;
					}
					return true;
				}
			}
		}
		NextMovingType = HorseMovingType.NoMove;
		return false;
	}
	
	/// <summary>
	/// Returns the horse to its stable state: no square and zeroed counters, with both step
	/// counters set to the group's entry step.
	/// </summary>
	internal void GoStableState(){
		standStep = null;
		moveNum = 0;
		movedNum = 0;
		numberStep = beginStep = GameManager.BeginStepOfGroup(horseOfGroup);
		NextMovingType = HorseMovingType.NoMove;
	}

	/// <summary>
	/// Any exception from setting the animator flag is caught and ignored.
	/// </summary>
	internal void OpenTurnAnimate(bool openTurnAnimate){
		try{
			animator.SetBool("Horse_Turn",openTurnAnimate);
		}catch (System.Exception){
			
		}
	}
}
