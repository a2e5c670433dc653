/*
 * Holds the effect clips and plays each one as a one-shot sound at this object's position through
 * AudioSource.PlayClipAtPoint. Every public Make method plays only while isSoundOn is true, a flag
 * that ToogleSoundMusic sets through the static Instance.
 */
using UnityEngine;

public class SoundEffectsHelper : MonoBehaviour {
	public AudioClip HorseStepSound;
	public AudioClip HorseKickSound;
	public AudioClip HorseBegin;
	public AudioClip WinSound;
	public AudioClip DiceSound;

	public static SoundEffectsHelper Instance;
	public bool isSoundOn;
	
	void Awake() {
		// The first copy to wake keeps Instance, and later copies do not replace it.
		if (Instance == null)
			Instance = this;
		isSoundOn = true;
	}
	public void MakeHorseStepSound() {
		if(isSoundOn==true){
		MakeSound(HorseStepSound);
		}
	}
	
	public void MakeHorseKickSound() {
		if(isSoundOn==true){
		MakeSound(HorseKickSound);
		}
	}
	
	public void MakeWinSound() {
		if(isSoundOn==true){
		MakeSound(WinSound);
		}
	}
	
	public void MakeDiceSound() {
		if(isSoundOn==true){
		MakeSound(DiceSound);
		}
	}
	
	public void MakeHorseBegin() {
		if(isSoundOn==true){
		MakeSound(HorseBegin);
		}
	}
	
	private void MakeSound(AudioClip originalClip) {
		AudioSource.PlayClipAtPoint(originalClip, transform.position);
	}
}
