/*
 * Tests losing and regaining lives, pauses, game over, replay and home through the host. Most
 * cases drop the player below the world with a move to y -6.4, run frames, and read the player,
 * the game over canvas and the saved prefs from the shows.
 */
using System.Text.RegularExpressions;
using Xunit;

public class LifeTests
{
	const string Over = "Main menu/GameOverMenuCanvas/";
	/// <summary>
	/// Drops the player below the world and waits 150 frames, long enough for the game over to
	/// appear.
	/// </summary>
	const string Fall = "move Player 40 -6.4\nframes 150\n";

	[Fact]
	public void FallingBelowTheWorld_EndsTheLifeAfterOneAndAHalfSeconds()
	{
		// Shows come 20, 90 and 120 frames after the fall. The game over must appear between the
		// second and the third, which at 60 frames a second is between 1.5 and 2 seconds.
		var g = new Game(Game.Run + "move Player 40 -6.4\nframes 20\nshow\nframes 70\nshow\nframes 30\nshow\n");
		Assert.Equal("False", Game.Value(g.Shows[0], "player", "alive"));
		Assert.Equal("True", Game.Value(g.Shows[0], "player", "kinematic"));
		Assert.DoesNotContain(Over, g.Shows[1]);
		Assert.Contains("text \"" + Over + "ScoreNum\"", g.Shows[2]);
	}

	[Fact]
	public void WhilePaused_EnemiesDoNotKill()
	{
		var g = Game.Meet("Enemy1Holder\\(Clone\\)/Thorn", "send \"Main menu\" OnApplicationPause true\nframes 10\nshow\n");
		Assert.Equal("True", Game.Value(g.Shows[^1], "player", "alive"));
		Assert.DoesNotContain("EnemyShipDeath", g.Shows[^1]);
	}

	[Fact]
	public void LandingOnAThornPlatesHead_PushesThePlayerForward()
	{
		// Lifting the player 0.9 above the head makes it land there.
		var g = Game.Meet("Enemy1Holder\\(Clone\\)/Head", "frames 30\nshow\n", dy: 0.9f);
		Assert.True(Game.Pos(g.Shows[^1], "player", "velocity").x > 4);
		Assert.Equal("True", Game.Value(g.Shows[^1], "player", "alive"));
	}

	[Fact]
	public void ALifeLeft_ContinuesTheRunWhereItWas_WithTheWorldAheadPlacedAnew()
	{
		string to700 = Game.Play + "move Player 705 8\nframes 3\nshow\n";
		var star = Game.Pos(new Game(to700).Shows[0], "root \"LiveStar(Clone)\"");
		// Touching the star gives a life, and the fall at x 760 then spends it.
		var g = new Game(to700 + FormattableString.Invariant($"move Player {star.x - 0.3f} {star.y}\nframes 3\nmove Player 760 -5\nframes 130\nshow\n"));
		string s = g.Shows[^1];
		Assert.Equal("True", Game.Value(s, "player", "alive"));
		// After the respawn the player stands near the ground, with y between -1 and 0.2, and is
		// alive.
		Assert.InRange(Game.Pos(s, "player").y, -1, 0.2f);
		Assert.Equal("0", Game.Value(s, "player", "lives"));
		Assert.Equal("0", Game.Text(s, "Main menu/ScreenComponentsCanvas_/Indicator/LiveImage/LiveText"));
		Assert.DoesNotContain(Over, s);
		// The pattern matches only non-negative x, and every such world object must lie beyond
		// 770.
		Assert.All(Regex.Matches(s, "^world .* \\(([\\d.]+),", RegexOptions.Multiline), m => Assert.True(float.Parse(m.Groups[1].Value) > 770));
	}

	[Fact]
	public void GameOver_ShowsTheScoreAndBest_SavesTheBestOfItsMode_AndAddsToTheSweets()
	{
		string prefs = Path.GetTempFileName();
		// Both runs share one prefs file. The time run falls at x 40 and the endless run at x 10,
		// so the first score is larger.
		string first = new Game(Game.Run.Replace("StartEndlessMode", "StartTimeMode") + Fall + "show\n", prefs).Shows[0];
		string second = new Game(Game.Run + "move Player 10 -6.4\nframes 150\nshow\n", prefs).Shows[0];
		int a = int.Parse(Game.Text(first, Over + "ScoreNum")), b = int.Parse(Game.Text(second, Over + "ScoreNum"));
		Assert.True(a > b && b > 0);
		Assert.Equal(a.ToString(), Game.Text(first, Over + "BestNum"));
		// the longer time run is no endless record
		Assert.Equal(b.ToString(), Game.Text(second, Over + "BestNum"));
		// In time mode the distance text is fully faded out.
		Assert.Equal("0.00", Game.Value(first, "text \"Main menu/ScreenComponentsCanvas_/LenText_\"", "alpha"));
		Assert.Equal(b.ToString(), Game.Value(second, "pref BestEndlessScore", ""));
		Assert.Equal(a.ToString(), Game.Value(second, "pref BestTimeScore", ""));
		Assert.Equal(b.ToString(), Game.Value(second, "pref Final Endless Max Distance", ""));
		// Summary Score adds the two scores across both runs.
		Assert.Equal((a + b).ToString(), Game.Value(second, "pref Summary Score", ""));
	}

	[Fact]
	public void Replay_StartsANewRunFromTheStart_InTheSameMode_WithItsOwnLiveStars()
	{
		// Shows, in order: 60 frames after the replay, 60 frames after the tap, the pass at x 720,
		// and the game over after a fall at 1500.
		var g = new Game(Game.Run + "move Player 1450 8\nframes 40\nmove Player 1450 -6.4\nframes 150\nsend \"" + Over.TrimEnd('/') + "\" replayGameOverAlphaOn\nframes 60\nshow\ntap\nframes 60\nshow\n"
			+ "move Player 720 8\nframes 40\nshow\nmove Player 1500 -6.4\nframes 150\nshow\n");
		string s = g.Shows[0];
		Assert.Equal("(-2.25, -3.76)", Game.Value(s, "player", ""));
		Assert.Equal("0", Game.Text(s, "Main menu/ScreenComponentsCanvas_/LenText_"));
		Assert.Equal("", Game.Text(s, "Main menu/ScreenComponentsCanvas_/TimeText_"));
		Assert.Equal(9, Game.Num(s, "fuel", ""));
		Assert.DoesNotContain(Over, s);
		Assert.Equal(0, Game.Pos(s, "root \"BackgroundFirst1\"").x);
		Assert.Equal(40, Game.Pos(s, "root \"BackgroundFourth2\"").x);
		// At the restart every world object is before x 40.
		Assert.All(Regex.Matches(s, "^world .* \\(([\\d.]+),", RegexOptions.Multiline), m => Assert.True(float.Parse(m.Groups[1].Value) < 40));
		s = g.Shows[1];
		Assert.True(int.Parse(Game.Text(s, "Main menu/ScreenComponentsCanvas_/LenText_")) > 0);
		Assert.Equal(0, Game.Pos(s, "root \"CeilFirst\"").x);
		Assert.Equal(20, Game.Pos(s, "root \"CeilSecond\"").x);
		Assert.Contains("root \"LiveStar(Clone)\"", g.Shows[2]);
		s = g.Shows[3];
		Assert.Equal(Game.Text(s, Over + "ScoreNum"), Game.Value(s, "pref BestEndlessScore", ""));
	}

	[Fact]
	public void Home_BringsTheMenuBack_AndPlayWorksAgain()
	{
		// Home leads to the main menu, and a second Run must start play again.
		var g = new Game(Game.Run + Fall + "send \"" + Over.TrimEnd('/') + "\" hideByHomeButton\nframes 60\nshow\n" + Game.Run + "frames 60\nshow\n");
		string s = g.Shows[0];
		Assert.Equal("True", Game.Value(s, "frame", "mainMenu"));
		Assert.Contains("button \"Main menu/MainMenuCanvas/PlayButton\" interactable True\n", s);
		Assert.Contains("button \"Main menu/MainMenuCanvas/AboutImage/AboutButton\" interactable True\n", s);
		Assert.DoesNotContain("ScreenComponentsCanvas_", s);
		Assert.DoesNotContain(Over, s);
		Assert.True(int.Parse(Game.Text(g.Shows[1], "Main menu/ScreenComponentsCanvas_/LenText_")) > 0);
	}
}
