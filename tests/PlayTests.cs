/*
 * Drives scripted play sessions through Game and checks text snapshots of the scene. Each script
 * line is a command such as frames, tap, press, release, move or show. The tests index g.Shows in
 * the order the script's show lines appear, so g.Shows[1] follows the second show. Helpers read
 * positions, velocities, texts, alpha and fuel out of those snapshots, and each test compares
 * snapshots taken at different moments.
 */
using System.Text.RegularExpressions;
using Xunit;

public class PlayTests
{
	/// <summary>
	/// Quoted path of the jetpack button, used as the target of the press and release commands.
	/// </summary>
	const string Jet = "\"Main menu/ScreenComponentsCanvas_/JetPackButton\"";
	static readonly string[] Hints = { "BangTutorial/BangIm", "BangTutorial/SplashIm", "BangTutorial/SplashIm/str_bang", "FlyTutorial/FlyIm", "FlyTutorial/CloudIm", "FlyTutorial/CloudIm/str_fly" };
	/// <summary>
	/// Builds the image line for a hint under ScreenComponentsCanvas_ and reads its alpha field.
	/// </summary>
	static float HintAlpha(string show, string hint) => Game.Num(show, "image \"Main menu/ScreenComponentsCanvas_/" + hint + "\"", "alpha");

	[Fact]
	public void Tutorial_HintsShowUntilTheFirstTap_WhichDoesNotJump()
	{
		// Show 0 comes before any tap and show 1 three frames after the first tap. Show 2 follows
		// 40 more frames, and show 3 comes five frames after a second tap.
		var g = new Game(Game.Play + "frames 10\nshow\ntap\nframes 3\nshow\nframes 40\nshow\ntap\nframes 5\nshow\n");
		Assert.All(Hints, h => Assert.True(HintAlpha(g.Shows[0], h) > 0.5f));
		Assert.Contains("image \"Main menu/MainMenuCanvas/TutorialPanel\"", g.Shows[0]);
		Assert.DoesNotContain("TutorialPanel", g.Shows[1]);
		// The first tap only closes the tutorial: the player is still on the ground at y -3.76.
		Assert.Equal(-3.76f, Game.Pos(g.Shows[1], "player").y, 2);
		Assert.All(Hints, h => Assert.Equal(0, HintAlpha(g.Shows[2], h)));
		// The second tap is an ordinary jump.
		Assert.True(Game.Pos(g.Shows[3], "player", "velocity").y > 5);
	}

	[Fact]
	public void Running_OnAPlatform_PointsAreTheDistance_CameraBackgroundsAndCeilingsFollow()
	{
		// Show 1 comes after the player is moved to x 75, so the backgrounds and ceilings have to
		// catch up.
		var g = new Game(Game.Run + "frames 120\nshow\nmove Player 75 0\nframes 3\nshow\n");
		string s = g.Shows[0];
		var (x, _) = Game.Pos(s, "player");
		Assert.Equal("(5.30, 0.00)", Game.Value(s, "player", "velocity"));
		// Points are the whole part of x + 2.25; for example x = 10.5 gives "12".
		Assert.Equal(((int)(x + 2.25f)).ToString(), Game.Text(s, "Main menu/ScreenComponentsCanvas_/LenText_"));
		Assert.Equal(x + 4, Game.Pos(s, "camera").x, 2);
		// Parallax: the far layer moves 0.2 of the distance and the near layer 0.8. Precision 0
		// compares whole units only.
		Assert.Equal(0.2f * (x + 2.25f), Game.Pos(s, "root \"BackgroundFourth1\"").x, 0);
		Assert.Equal(0.8f * (x + 2.25f), Game.Pos(s, "root \"BackgroundFirst1\"").x, 0);
		s = g.Shows[1];
		Assert.InRange(Game.Pos(s, "root \"BackgroundFourth1\"").x - Game.Pos(s, "root \"BackgroundFourth2\"").x, 20, 40);
		Assert.Equal(40, Game.Pos(s, "root \"CeilFirst\"").x);
		Assert.Equal(60, Game.Pos(s, "root \"CeilSecond\"").x);
	}

	[Fact]
	public void Jump_OnlyFromAPlatform_AndLandingRefillsTheFuel()
	{
		// Tap once on the platform, tap again in the air, then wait 150 frames to land.
		var g = new Game(Game.Run + "frames 90\ntap\nframes 3\nshow\ntap\nframes 3\nshow\nframes 150\nshow\n");
		float vy = Game.Pos(g.Shows[0], "player", "velocity").y;
		Assert.True(vy > 5);
		Assert.Contains("anim \"Player/FlipperMain/ForegroundLegs\" isStartForegroundLegsJumpAnim", g.Shows[0]);
		Assert.DoesNotContain("EnergyWave", g.Shows[0]);
		// The mid-air tap adds no upward push, so the rise has slowed.
		Assert.True(Game.Pos(g.Shows[1], "player", "velocity").y < vy);
		Assert.Equal(-3.76f, Game.Pos(g.Shows[2], "player").y, 2);
		Assert.Contains("sound \"Player/Sounds/EnergyWave\" playing", g.Shows[2]);
		Assert.Contains("anim \"Main menu/ScreenComponentsCanvas_/WrooomIndicator\" isStartWrooomAnim", g.Shows[2]);
	}

	[Fact]
	public void Jetpack_PushesWhileHeld_BurnsASegmentEvery075s_StopsWhenEmpty()
	{
		// The button is held from the start. Show 1 comes 45 frames after show 0, and shows 2 and
		// 3 come late enough to drain the tank.
		var g = new Game(Game.Run + $"press {Jet}\nframes 60\nshow\nframes 45\nshow\nframes 200\nshow\nframes 200\nshow\nrelease {Jet}\nframes 2\nshow\n");
		Assert.True(Game.Pos(g.Shows[0], "player").y > 0);
		Assert.Contains("Fire", Game.Value(g.Shows[0], "player", "parts"));
		// Exactly one segment burned between the two looks.
		Assert.Equal(Game.Num(g.Shows[0], "fuel", "") - 1, Game.Num(g.Shows[1], "fuel", ""));
		Assert.Contains("LowFuelIndicator\" isStartLowFuelAnim", g.Shows[2]);
		// Fuel bottoms out at one segment and the player is falling.
		Assert.Equal(1, Game.Num(g.Shows[3], "fuel", ""));
		Assert.True(Game.Pos(g.Shows[3], "player", "velocity").y < 0);
		Assert.DoesNotContain("Fire", Game.Value(g.Shows[4], "player", "parts"));
	}
}
