/*
 * Tests for the colour-choosing scene, each opening it from a fresh start through Choose and then
 * driving it with clicks, typed text and waits. They check the player type each colour button
 * steps through, the style button shown beside it, the typed names and where their fields are
 * drawn, and when Play may leave the scene.
 */
using UnityEngine;
using Xunit;
using static Play;

public class ChooseScreenTests {
	static void Choose() {
		// Start with no saved settings; the 0.4 s wait covers the pause before the new-game click
		// loads the scene.
		Start();
		Do("click Button_newgame", "wait 0.4");
	}

	[Fact]
	public void ColourCyclesPlayerTypeAndShowsTheStyleButtonForCPUOnly() {
		Choose();
		string[] shown = { "CPU", "Offline", "Human" };
		for (int i = 0; i < 3; i++) {
			Do("click yellow");
			Assert.Equal(shown[i], Sprite("yellow"));
			// After the first click the sprite reads CPU and the stored value is 0.
			Assert.Equal(i, (int)ChooseColour.hash["yellow"]);
			Assert.Equal(i == 0, Find("AI_Yellow").renderer.enabled && Find("AI_Yellow").collider2D.enabled);
		}
	}

	[Fact]
	public void StyleCyclesAndIsKeptWhenTheButtonIsHiddenAndShown() {
		Choose();
		Do("click red");
		foreach (string style in new[] { "Cowardly", "Aggressive", "Wise", "Dumb", "Cowardly" }) {
			Do("click AI_Red");
			Assert.Equal(style, Sprite("AI_Red"));
		}
		// Two more clicks take red from CPU through Offline to Human, which hides the style button
		// and drops its entry.
		Do("click red", "click red");
		Assert.False(AIChooseScript.hashAI.ContainsKey("red"));
		Do("click red", "wait 0.02");
		Assert.Equal(1, (int)AIChooseScript.hashAI["red"]);
		Assert.Equal("Cowardly", Sprite("AI_Red"));
	}

	[Fact]
	public void NamesAreTypedIntoTheClickedFieldAndCutToTenCharacters() {
		Choose();
		Do("click 320 613", "type Rosalind");
		Assert.Equal("Rosalind", ChooseColour.inputStringRed);
		Do("type Bartholomew the Great");
		Assert.Equal("Bartholome", ChooseColour.inputStringRed);
		// At the 400 by 683 screen the red field is drawn at 260, 50, 120 by 40; doubling both
		// sides of the screen doubles every figure.
		Assert.Contains("textfield 260 50 120 40 Bartholome", GUI.controls);
		Screen.width = 800;
		Screen.height = 1366;
		try {
			Do("wait 0.02");
			Assert.Contains("textfield 520 100 240 80 Bartholome", GUI.controls);
		} finally {
			// Screen sizes are statics that later tests share, so they are put back even when the
			// assertion fails.
			Screen.width = 400;
			Screen.height = 683;
		}
	}

	[Fact]
	public void PlayLoadsThePlayingSceneWithAtMostTwoOffline() {
		Choose();
		Do("click green", "click green", "click red", "click red", "click Button_Play", "wait 0.4");
		Assert.Equal("PlayingScene", Engine.scene);
	}

	[Fact]
	public void PlayDoesNothingWithThreeOffline() {
		Choose();
		// Two clicks each take yellow, green and red to Offline, three in all, so Play stays on
		// this scene.
		Do("click yellow", "click yellow", "click green", "click green", "click red", "click red", "click Button_Play", "wait 0.4");
		Assert.Equal("Scene_ChooseColor", Engine.scene);
		Do("key escape");
		Assert.Equal("StartGame", Engine.scene);
	}
}
