/*
 * Play whole games on the playing scene, set up through NewGame or TwoHumans, which click each
 * colour and style button the given number of times. They cover the setup these choices give, the
 * dice for humans, CPU and Android, leaving, walking and kicking, a full game between four CPU
 * players, one colour's win and the in-game menu. Results are read from the game's statics, the
 * scene's objects and the output the host writes.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Play;

public class PlayingTests {
	[Fact]
	public void SetupHidesOfflineGivesTheFirstTurnAndShowsTheNames() {
		// Blue is Offline, yellow and red Human, and green CPU with three style clicks, which
		// reach Wise after Cowardly and Aggressive.
		NewGame(new[] { Offline, Human, CPU, Human }, new[] { 0, 0, 3, 0 }, "MusicOn=1\nSoundOn=1\n");
		Assert.Equal("music_on", Sprite("music_on"));
		Assert.True(SoundEffectsHelper.Instance.isSoundOn);
		Assert.False(Find("blue_1").renderer.enabled);
		// The Offline group is marked as won, and the first turn goes to yellow, group 2.
		Assert.True(Group(1).isWin);
		Assert.Equal(2, GameManager.groupTurn);
		Assert.True(Group(3).isCPU);
		Assert.Equal(HorseCharacteristic.Wise, Group(3).characteristic);
		Assert.Contains("box 10 140 120 40 " + ChooseColour.inputStringBlue, GUI.controls);
		Assert.Contains("box 270 140 120 40 " + ChooseColour.inputStringRed, GUI.controls);
		Do("wait 0.5");
		Assert.True(Find("yellow_1").GetComponent<Animator>().bools["Horse_Turn"]);
	}

	[Fact]
	public void HumanRollFlipsFortyFramesAndCPURollsByItself() {
		NewGame(new[] { Human, CPU, Offline, Offline });
		Assert.Equal("turn_blue", Sprite("DiceBGTurn"));
		Do("click Dice", "wait 0.63");
		// Nothing is rolled until the flipping ends, which comes between 0.63 and 0.65 s after the
		// click.
		Assert.Equal(0, Dice.rolledNum);
		Do("wait 0.02");
		Assert.InRange(Dice.rolledNum, 1, 6);
		Assert.Equal("dice" + Dice.rolledNum, Sprite("Dice"));
		Assert.Equal("turn_none", Sprite("DiceBGTurn"));
		NewGame(new[] { Human, CPU, Offline, Offline });
		// A three lets no horse leave, so the turn passes to the CPU group, which rolls by itself
		// between 1.4 and 1.6 s later.
		Roll(3);
		Assert.Equal(2, GameManager.groupTurn);
		Do("wait 1.4");
		Assert.Equal("Dice", Sprite("Dice"));
		Do("wait 0.2");
		Assert.StartsWith("dice", Sprite("Dice"));
	}

	[Fact]
	public void HeldDigitSetsTheRollExceptOnAndroid() {
		TwoHumans();
		Roll(6);
		Assert.Equal(6, Dice.rolledNum);
		NewGame(new[] { Human, Human, Offline, Offline }, android: true);
		Roll(6);
		// On Android the held digit is ignored, so no number is set straight after the click and
		// the dice shows a face instead.
		Assert.Equal(0, Dice.rolledNum);
		Assert.StartsWith("dice", Sprite("Dice"));
	}

	[Fact]
	public void HorseLeavesOnSixWalksTheRollAndSixRollsAgain() {
		TwoHumans("SoundOn=1\n");
		Walk("blue_1", 6);
		// The six takes blue_1 from waiting to Step_1 and keeps the turn.
		Assert.Equal("Step_1", At("blue_1"));
		Assert.Equal(1, GameManager.groupTurn);
		Walk("blue_1", 6, 6, 2);
		Assert.Equal("Step_15", At("blue_1"));
		// Fourteen step sounds match the 6 + 6 + 2 cells walked from Step_1 to Step_15; the final
		// two passes the turn.
		Assert.Equal(14, Out.Split("sound step").Length - 1);
		Assert.Equal(2, GameManager.groupTurn);
	}

	[Fact]
	public void LeavingOntoAnotherColourKicksItBack() {
		TwoHumans("SoundOn=1\n");
		Vector3 waiting = Find("blue_1").transform.position;
		Walk("blue_1", 6, 6, 6, 2);
		// Blue_1 sits on Step_15, the cell yellow horses leave onto, so yellow's six sends it
		// back.
		Walk("yellow_1", 6);
		Assert.Equal("Step_15", At("yellow_1"));
		Assert.Equal("waiting", At("blue_1"));
		Assert.Contains("sound kick", Out);
		// Ten seconds let the kicked horse walk back to the spot it waited on at the start.
		Do("wait 10");
		Assert.InRange(Vector2.Distance(waiting, Find("blue_1").transform.position), 0, 0.001f);
	}

	[Fact]
	public void FourCPUStylesPlayToTheEndWithMedalsInOrder() {
		NewGame(new[] { CPU, CPU, CPU, CPU }, new[] { 0, 1, 2, 3 }, "MusicOn=0\n");
		// A fixed seed makes the run repeat; the loop stops once the game stops time or after 3000
		// simulated seconds.
		UnityEngine.Random.seed = 7;
		List<string> medals = new List<string>();
		for (int second = 0; Time.timeScale != 0 && second < 3000; second++) {
			Do("wait 1");
			for (int g = 1; g <= 4; g++) {
				// Each medal is kept once, tagged with its group number, in the order it first
				// appears; four players give three medals.
				if (Find("Medal" + g) != null && !medals.Contains(g + Sprite("Medal" + g))) {
					medals.Add(g + Sprite("Medal" + g));
				}
			}
		}
		Assert.Equal(new[] { "gold", "silver", "bronze" }, medals.ConvertAll(m => m.Substring(1)));
		Assert.NotNull(Find("MenuBoard"));
		Assert.DoesNotContain("error", Out);
	}

	[Fact]
	public void FourHorsesOnHomeCellsThreeToSixWinAndEndTheGame() {
		TwoHumans("SoundOn=1\n");
		// Ones and sixes keep blue's turn, so yellow never moves. Leaving and ten sixes reach
		// stable_1_5 and the one takes blue_1 to stable_1_6; blue_2 stops at stable_1_5, blue_3 at
		// stable_1_4 and blue_4 at stable_1_2.
		Walk("blue_1", 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 1);
		Walk("blue_2", 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6);
		Walk("blue_3", 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 1, 1, 1, 1, 1);
		Walk("blue_4", 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 1, 1, 1);
		Assert.Null(Find("Medal1"));
		// This one moves blue_4 to stable_1_3, filling cells three to six, and blue takes gold.
		Walk("blue_4", 1);
		Assert.Equal("stable_1_3", At("blue_4"));
		Assert.Equal("gold", Sprite("Medal1"));
		Assert.Contains("sound win", Out);
		Do("wait 1.1");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Find("MenuBoard"));
	}

	[Fact]
	public void MenuPausesHelpCyclesAndSureAsksFirst() {
		TwoHumans();
		Do("click Menu", "wait 0.3");
		Assert.Equal(0, Time.timeScale);
		// A click near the top edge, outside the board, closes the menu and lets time run again.
		Do("click 200 5");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Find("MenuBoard"));
		Do("key escape", "click Menu", "click 200 5", "wait 0.5");
		Assert.Equal(1, Time.timeScale);
		Do("key escape", "click Button_help");
		// Next steps through four help screens and wraps back to the first.
		foreach (string screen in new[] { "help1", "help2", "help3", "help4", "help1" }) {
			Do("click Next");
			Assert.Equal(screen, Sprite("Help"));
		}
		Do("click 200 5");
		Assert.Null(Find("Help"));
		// Closing help leaves the menu open, so time stays stopped.
		Assert.Equal(0, Time.timeScale);
		Do("click Button_Quit", "click No");
		Assert.Null(Find("Sure"));
		Do("click Button_Restart", "click Yes", "wait 0.02");
		// A second load of PlayingScene shows the restart happened, and green, Offline, is again
		// marked as won.
		Assert.Equal(2, Out.Split("level PlayingScene").Length - 1);
		Assert.True(Group(3).isWin);
		Do("key escape", "click Button_newgame", "click Yes");
		Assert.Equal("StartGame", Engine.scene);
		TwoHumans();
		Do("key escape", "click Button_Quit", "click Yes");
		Assert.True(Engine.quit);
	}
}
