/*
 * Drive the start scene from a fresh Start, each with its own saved-settings file and output. They
 * check the music and sound switches and what they save, the buttons that load, quit, share and
 * show credits, the Android-only ads object, a button's press motion and the camera's aspect.
 * Lines the host writes, such as music, url and java, are read back from Out.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Play;

public class StartScreenTests {
	[Fact]
	public void StartPlaysMusicAsTheSavedSettingSays() {
		Start("MusicOn=1\nSoundOn=1\n");
		Assert.Equal("StartGame", Engine.scene);
		Assert.Contains("music track", Out);
		Assert.Equal("music_on", Sprite("music_on"));
		// Each Start brings a new output writer, so only this start's lines are searched.
		Start("MusicOn=0\nSoundOn=0\n");
		Assert.DoesNotContain("music track", Out);
		Assert.Equal("music_off", Sprite("music_on"));
		// With empty settings, music and sound are both on.
		Start();
		Assert.Contains("music track", Out);
		Assert.True(SoundEffectsHelper.Instance.isSoundOn);
	}

	[Fact]
	public void NewGameLoadsTheChooseScreenAfterAPause() {
		Start();
		Do("click Button_newgame", "wait 0.2");
		// The load has not happened 0.2 s after the click; it has by 0.4 s.
		Assert.Equal("StartGame", Engine.scene);
		Do("wait 0.2");
		Assert.Equal("Scene_ChooseColor", Engine.scene);
	}

	[Fact]
	public void QuitWaitsButEscapeQuitsAtOnce() {
		Start();
		Do("click Button_Quit");
		Assert.False(Engine.quit);
		Do("wait 0.4");
		Assert.True(Engine.quit);
		Start();
		Do("key escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void CreditsShowUntilAClickElsewhere() {
		Start();
		Assert.Null(Find("Credit"));
		Do("click Button_credit");
		Assert.NotNull(Find("Credit"));
		Do("click 200 5");
		Assert.Null(Find("Credit"));
	}

	[Fact]
	public void ShareAndRateOpenTheirPages() {
		Start();
		Do("click Button_Facebook", "click Button_Twitter", "click Button_Rating");
		string store = "https://play.google.com/store/apps/details?id=com.Torvenix.HorseRaceChess";
		Assert.Contains("url http://www.facebook.com/sharer/sharer.php?u=" + store + "\n", Out);
		Assert.Contains("url http://twitter.com/home?status=" + store + "\n", Out);
		Assert.Contains("url " + store + "\n", Out);
	}

	[Fact]
	public void SwitchesTurnMusicAndSoundOnAndAreRemembered() {
		Start("MusicOn=0\nSoundOn=0\n");
		Do("click music_on", "click sound_on");
		Assert.Contains("music track", Out);
		Assert.True(SoundEffectsHelper.Instance.isSoundOn);
		// Both switches are written to the settings file at once.
		Assert.Equal("MusicOn=1\nSoundOn=1\n", File.ReadAllText(PlayerPrefs.path));
		Do("wait 121");
		// More than two parts means the track started at least twice, once on the switch and again
		// by 121 s.
		Assert.True(Out.Split("music track").Length > 2);
		Do("click music_on");
		Assert.Contains("music stop track", Out);
		Assert.Equal("music_off", Sprite("music_on"));
		// Reloading the same file and restarting the host without Start checks that the switches
		// were kept.
		PlayerPrefs.Reload();
		Host.Start(false);
		Assert.Equal("music_off", Sprite("music_on"));
		Assert.Equal("sound_on", Sprite("sound_on"));
	}

	[Fact]
	public void AdsMakeTheJavaObjectOnAndroidOnly() {
		Start(android: true);
		Assert.Contains("java com.example.dfp.dfp", Out);
		Start();
		// Without Android, no java line is written at all.
		Assert.DoesNotContain("java", Out);
	}

	[Fact]
	public void ButtonMovesDownAndBackUp() {
		Start();
		Do("click Button_credit", "wait 0.02");
		// A frame after the click the button has moved down by 0.1; it is back 0.1 s later.
		Assert.Equal(-0.1f, Find("Button_credit").transform.position.y, 3);
		Do("wait 0.1");
		Assert.Equal(0f, Find("Button_credit").transform.position.y, 3);
	}

	[Fact]
	public void CameraAspectIsLeftForAScreenOfAnotherRatio() {
		Start();
		Assert.Equal(400f / 683, Camera.main.aspect, 4);
		Screen.width = 1920;
		Screen.height = 1080;
		try {
			Start();
			Assert.Equal(1920f / 1080, Camera.main.aspect, 4);
		} finally {
			// Screen sizes are statics that outlast the test, so the default 400 by 683 is put
			// back even on failure.
			Screen.width = 400;
			Screen.height = 683;
		}
	}
}
