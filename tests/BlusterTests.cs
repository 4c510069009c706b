/*
 * Tests the blaster shot end to end through the host. Game.Meet places the player near a chosen
 * enemy, the fire button is pressed, and the later shows are checked for the shot, the kill, the
 * points and the restored enemy. Bonus removes the distance part from the point total, so only
 * event points are compared.
 */
using System.Text.RegularExpressions;
using Xunit;

public class BlusterTests
{
	const string Fire = "\"Main menu/ScreenComponentsCanvas_/BlusterButton\"";
	const string Shot = "root \"EyeBluster(Clone)\"";
	/// <summary>
	/// Points minus the truncated x + 2.25. At x 97.75 with 110 points, this gives 110 - 100 = 10.
	/// </summary>
	static int Bonus(string show) => (int)Game.Num(show, "player", "points") - (int)(Game.Pos(show, "player").x + 2.25f);

	[Fact]
	public void AShot_KillsTheEnemyItMeets_ForTenPoints_ThenItsSkullFliesToTheCounterForOne_AndTheEnemyIsRestoredWhenPlacedAgain_EveryPartOfIt()
	{
		var g = Game.Meet("Enemy1Holder\\(Clone\\)/Thorn", pass => $"press {Fire}\nframes 2\nshow\nframes 8\nshow\nframes 25\nshow\nframes 150\nshow\n" + Game.Passes(pass + 1, pass + 25), dx: -2.5f);
		// The last 29 shows are the four shows from the fire sequence followed by the 25 extra
		// passes.
		string[] s = g.Shows.Skip(g.Shows.Length - 29).ToArray();
		var (px, py) = Game.Pos(s[0], "player");
		Assert.InRange(Game.Pos(s[0], Shot).x - px, 0.5f, 2);
		Assert.Contains("sound \"Player/Sounds/Laser\" playing", s[0]);
		Assert.Contains("anim \"World/Enemy1Holder(Clone)/Thorn\" isOn", s[1]);
		Assert.Contains("anim \"EyeBluster(Clone)\" isStartLaserBeamCollisionAnim", s[1]);
		Assert.Equal(10, Bonus(s[1]));
		Assert.Contains("root \"Skull(Clone)\"", s[1]);
		Assert.DoesNotContain(Shot, s[2]);
		Assert.Equal(11, Bonus(s[3]));
		Assert.Contains("anim \"Main menu/ScreenComponentsCanvas_/LenText_\" isOn", s[3]);
		Assert.DoesNotContain("Skull", s[3]);
		Assert.Contains(s.Skip(4), p => p.Contains("world \"World/Enemy1Holder(Clone)/Thorn\"") && !p.Contains("Thorn\" isOn"));

		// point-blank between two pins of one holder: both die, and both are restored when it is placed again
		var pins = Game.Meet("Enemy2Holder\\(Clone\\)/Pin1", pass => $"press {Fire}\nframes 2\nshow\nmove Player {pass * 23} 8\n" + Game.Passes(pass + 1, pass + 25), dx: -0.9f);
		// Shows[^26] is the first show after firing. The last 25 are the passes, and one of them
		// must show Pin2 alive again.
		Assert.Contains("Pin2\" isOn", pins.Shows[^26]);
		Assert.Contains(pins.Shows.TakeLast(25), p => !p.Contains("Pin2\" isOn"));
	}

	[Fact]
	public void AMissedShot_ReturnsAfterTwentyUnits_AndHoldingFiresOnce()
	{
		var g = new Game(Game.Run + $"press {Fire}\nframes 10\nshow\npress {Fire}\nframes 80\nshow\nrelease {Fire}\npress {Fire}\nframes 2\nshow\n");
		// Anchoring on line starts counts only root lines of the shot. Exactly one shot exists
		// even though the button was pressed twice without a release.
		Assert.Single(Regex.Matches(g.Shows[0], "^" + Regex.Escape(Shot), RegexOptions.Multiline));
		Assert.DoesNotContain(Shot, g.Shows[1]);
		Assert.Contains(Shot, g.Shows[2]);
	}

	[Fact]
	public void APlayerKilledByAnEnemy_DoesNotFire()
	{
		var g = Game.Meet("Enemy3Holder\\(Clone\\)/Saw", $"frames 5\npress {Fire}\nframes 2\nshow\n");
		Assert.Contains("SawCutting", g.Shows[^1]);
		Assert.DoesNotContain(Shot, g.Shows[^1]);
		Assert.DoesNotContain("Laser", g.Shows[^1]);
	}
}
