// The rules that the jobs rest on: unlocking, highscores, game over texts, the keyboard menu and quitting.
using UnityEngine;
using Xunit;

/// <summary>
/// Each rule is checked by saving prefs directly and stepping a frame or a click, without playing a
/// level to its end.
/// </summary>
public class RuleTests : Play {

	[Fact]
	public void NextLevelUnlocksAtOneMinuteOrAnHour () {
		// 59.99 s still leaves level 2 locked, while an hour unlocks level 3 even though its
		// minutes read 00.
		PlayerPrefs.SetString("Highscore1", "00h:00m:59s:990ms");
		PlayerPrefs.SetString("Highscore2", "01h:00m:00s:000ms");
		string menu = Type("1");
		Assert.Contains("[closeLevel2]", menu);
		Assert.DoesNotContain("[closeLevel3]", menu);
		Type("click button2", "1 2");
		Assert.Equal("Game", Scene);
		Type("1 3");
		Assert.Equal("Level3", Scene);
		Assert.True(Find<CloseNextLevel>().closeNextLevel.activeInHierarchy);
		PlayerPrefs.SetString("Highscore3", "00h:01m:00s:000ms");
		Type("1");
		Assert.False(Find<CloseNextLevel>().closeNextLevel.activeInHierarchy);
	}

	/// <summary>
	/// The timer is set 0.02 s short of the given time before one frame. A tie in the first
	/// millisecond digit counts as beaten: 5.55 s beats 5.590 (5 against 5) but not 5.600 (5
	/// against 6).
	/// </summary>
	[Theory]
	[InlineData("00h:59m:59s:999ms", 3600.05f, true)]
	[InlineData("01h:00m:00s:000ms", 3540.05f, false)]
	[InlineData("00h:00m:59s:900ms", 60.05f, true)]
	[InlineData("00h:00m:05s:590ms", 5.55f, true)]
	[InlineData("00h:00m:05s:600ms", 5.55f, false)]
	public void HighscoreIsBeatenByHoursMinutesSecondsAndFirstMillisecondDigit (string highscore, float time, bool beaten) {
		Type("click button1");
		PlayerPrefs.SetString("Highscore1", highscore);
		Find<Timer>().timer = time - 0.02f;
		Type("1");
		Assert.Equal(beaten, PlayerPrefs.GetString("Highscore1") != highscore);
	}

	[Theory]
	[InlineData(1, "00h:00m:30s:000ms", "AUS", "Your highscore must be at least \n 1 Min to unlock the next level")]
	[InlineData(1, "00h:01m:00s:000ms", "AUS", "Try again! :) \n (or go to the next level)")]
	[InlineData(5, "00h:00m:30s:000ms", "AUS", "Your highscore must be at least \n 1 Min to finish the game")]
	[InlineData(5, "00h:01m:00s:000ms", "AUS", "Try again! :) \n (or finish the game)")]
	[InlineData(2, "00h:00m:30s:000ms", "1", "Player 2 wins \n Try again! ")]
	[InlineData(2, "00h:00m:30s:000ms", "2", "Player 1 wins \n Try again!")]
	public void GameOverInfoTellsWhatIsNext (int level, string highscore, string firstDead, string info) {
		// The previous level's highscore unlocks the level for its number key (Highscore0 for
		// level 1). firstDead names the player who dies one frame before the other, and AUS runs
		// single player.
		PlayerPrefs.SetString("Highscore" + (level - 1), "00h:01m:00s:000ms");
		PlayerPrefs.SetString("Multiplayer", firstDead == "AUS" ? "AUS" : "AN");
		Type("1 " + level);
		PlayerPrefs.SetString("Highscore" + level, highscore);
		GameOver gameOver = Find<GameOver>();
		gameOver.player1dead = firstDead != "2";
		gameOver.player2dead = firstDead == "2";
		Type("1");
		gameOver.player1dead = gameOver.player2dead = true;
		Type("1");
		Assert.True(gameOver.gameOver);
		Assert.Equal(info, gameOver.info.text);
	}

	[Fact]
	public void KeyMenuWrapsPanelsLevelsAndOptions () {
		KeyMenu keyMenu = Find<KeyMenu>();
		// Up from panel 0 wraps to 4; the level choice wraps between 1 and 5, and the options
		// between 1 and 3.
		Type("1 up");
		Assert.Equal(4, Find<OnClick>().menustatus);
		Type("1 down");
		Assert.Equal(0, Find<OnClick>().menustatus);
		Type("1 return", "1 up");
		Assert.Equal(5, keyMenu.levelStatus);
		Type("1 down");
		Assert.Equal(1, keyMenu.levelStatus);
		Type("1 left", "1 down", "1 return", "1 up");
		Assert.Equal(3, keyMenu.optionsStatus);
		Type("1 down");
		Assert.Equal(1, keyMenu.optionsStatus);
	}

	[Fact]
	public void QuitOnlyFromTheQuitPanelAndLeftChoosesYes () {
		// yesButton does nothing outside the quit panel; on the keyboard, left picks yes.
		Type("click yesButton");
		Assert.False(Application.hasQuit);
		Type("1 up", "1 return", "1 right", "1 left", "1 return");
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void NoJumpOffAWall () {
		PlayerPrefs.SetString("Highscore4", "00h:01m:00s:000ms");
		Type("1", "click button5");
		Named("Player").transform.position = new Vector3(10.5f, 4.5f, 0);
		// After five frames at this spot, space must not give Player1 an upward velocity.
		Type("5", "1 space", "1");
		Assert.True(Named("Player").GetComponent<Rigidbody>().velocity.y <= 0);
	}
}
