/*
 * Shared constants and tables read by the game's scripts; all but the three strategy arrays are
 * compile-time constants.
 */
using UnityEngine;

public class Constant : MonoBehaviour 
{
	public const string faceShareUrl = "http://www.facebook.com/sharer/sharer.php?u=";
	public const string twitShareUrl = "http://twitter.com/home?status=";
	public const string shareGameLink = "https://play.google.com/store/apps/details?id=com.Torvenix.HorseRaceChess";

	public const string musicStatus = "MusicOn";
	public const string soundStatus = "SoundOn";
	
	/// <summary>
	/// Consecutive group starts are 14 apart.
	/// </summary>
	public const int group_1_Begin = 1;
	public const int group_2_Begin = 15;
	public const int group_3_Begin = 29;
	public const int group_4_Begin = 43;

	public const float timeCPUWaitToRoll = 1.5f;
	public const float timeEnableAds = 0.5f;
	public const float timeDisableAds = 0.2f;

	/// <summary>
	/// Dice uses this as a frame count for how long a roll animates before the result is fixed.
	/// </summary>
	public const int timeDiceRolling = 40;
	public const int unstableRateOfCharacteristic = 10;

	public const int maxMusicFile = 6;

	/// <summary>
	/// Each strategy is an ordering of 1 to 7; as static fields, not constants, they can be changed
	/// at run time.
	/// </summary>
	public static int[] CowardlyStrategy = new int[] {6,7,3,2,4,1,5};
	public static int[] AggressiveStrategy = new int[] { 5, 4, 3, 2, 7, 6, 1 };
	public static int[] WiseStrategy = new int[] { 7, 6, 5, 4, 3, 2, 1 };
}
