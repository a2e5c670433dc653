/*
 * Stores the music and sound toggles in the PlayerPrefs keys MusicOn and SoundOn, which default to
 * 1. Start reads both, passes the sound flag to SoundEffectsHelper.Instance, starts music if it is
 * on, and sets the button sprites. A click on music_on or sound_on flips that flag, swaps the
 * sprite and saves the new value. While music is on, Update starts another random track whenever
 * the current one stops.
 */
using UnityEngine;

public class ToogleSoundMusic : MonoBehaviour {
	public Transform musicButton;
	public Transform soundButton;
	public Transform music;
	public Transform sound;
	private int musicIndex;
	public Sprite[] musicSprite = new Sprite[2];
	public Sprite[] soundSprite = new Sprite[2];
	private bool isMusicOn = true;
	private bool isSoundOn = true;
	// Use this for initialization
	
	void Awake () {
	}
	void Start () {
		if(PlayerPrefs.GetInt("MusicOn",1)==1){
			isMusicOn = true;
		}
		else {
			isMusicOn = false;
		}
		
		if(PlayerPrefs.GetInt("SoundOn",1)==1){
			isSoundOn = true;
			SoundEffectsHelper.Instance.isSoundOn = true;
		}
		else {
			isSoundOn = false;
			SoundEffectsHelper.Instance.isSoundOn = false;
		}
		
		if(isMusicOn==true){
			PlayMusic();
		}
		
		// The stored value indexes the sprite array directly, so index 1 is the on image, index 0
		// the off image, and the value must stay 0 or 1.
		musicButton.GetComponent<SpriteRenderer> ().sprite = musicSprite [PlayerPrefs.GetInt("MusicOn",1)];
		soundButton.GetComponent<SpriteRenderer> ().sprite = soundSprite [PlayerPrefs.GetInt("SoundOn",1)];
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit2D hit = Physics2D.GetRayIntersection(ray);
			if (hit.collider != null && hit.collider.name == "music_on") {
				hit.transform.GetComponent<ButtonEffect>().RunButton();
				isMusicOn = !isMusicOn;
				if(isMusicOn == true){
					musicButton.GetComponent<SpriteRenderer>().sprite = musicSprite[1];
					PlayMusic();
					PlayerPrefs.SetInt("MusicOn",1);
				}
				else {
					musicButton.GetComponent<SpriteRenderer>().sprite = musicSprite[0];
					music.GetComponents<AudioSource>()[musicIndex].Stop();
					PlayerPrefs.SetInt("MusicOn",0);
				}
			} 
			else if (hit.collider != null && hit.collider.name == "sound_on") {
				hit.transform.GetComponent<ButtonEffect>().RunButton();
				isSoundOn = !isSoundOn;
				if(isSoundOn == true){
					soundButton.GetComponent<SpriteRenderer>().sprite = soundSprite[1];
					SoundEffectsHelper.Instance.isSoundOn = true;
					PlayerPrefs.SetInt("SoundOn",1);
				}
				else {
					soundButton.GetComponent<SpriteRenderer>().sprite = soundSprite[0];
					SoundEffectsHelper.Instance.isSoundOn = false;
					PlayerPrefs.SetInt("SoundOn",0);
				}
			} 
		}
		
		// This restarts playback after a track ends, so the music keeps going as a random
		// playlist.
		if(isMusicOn==true&&music.GetComponents<AudioSource>()[musicIndex].isPlaying == false){
			PlayMusic();
		}
	}
	
	void PlayMusic()
	{
		// The current source is stopped first so the old track ends before the new one starts. The
		// int Random.Range gives an index from 0 to maxMusicFile minus 1 among the AudioSource
		// components on music.
		music.GetComponents<AudioSource>()[musicIndex].Stop();
		musicIndex = Random.Range(0,Constant.maxMusicFile);
		music.GetComponents<AudioSource>()[musicIndex].Play();
	}
}
