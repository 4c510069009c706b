/*
 * Tests touching a bonus and the live star through the host. Each test compares shows taken before
 * and after the touch: fuel, points, sound, indicator scale, and the drawn-in bonus.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

public class BonusTests
{
	/// <summary>
	/// Holds the jetpack for 150 frames so that fuel is spent, which lets the refill show.
	/// </summary>
	const string Burn = "press \"Main menu/ScreenComponentsCanvas_/JetPackButton\"\nframes 150\nrelease \"Main menu/ScreenComponentsCanvas_/JetPackButton\"\n";

	static int Bonus(string show) => (int)Game.Num(show, "player", "points") - (int)(Game.Pos(show, "player").x + 2.25f);

	[Fact]
	public void ABonus_RefillsTwoSegments_AddsFivePoints_PlaysItsSound_PulsesTheIndicator_AndIsDrawnIn()
	{
		var g = Game.Meet("Bonus\\(Clone\\)", "frames 4\nshow\nframes 35\nshow\n", before: Burn);
		// Shows[^3] is the last pass before the touch, Shows[^2] comes 4 frames after it, and
		// Shows[^1] comes 35 frames later.
		string before = g.Shows[^3], touched = g.Shows[^2];
		Assert.Equal(Game.Num(before, "fuel", "") + 2, Game.Num(touched, "fuel", ""));
		Assert.Equal(5, Bonus(touched));
		Assert.Contains("sound \"Player/Sounds/BonusSound\" playing", touched);
		Assert.True(Game.Pos(touched, "image \"Main menu/ScreenComponentsCanvas_/Indicator\"", "scale").x > 1);
		var (px, py) = Game.Pos(g.Shows[^1], "player");
		var drawn = Regex.Matches(g.Shows[^1], @"^world ""World/Bonus\(Clone\)"" \(([-\d.]+), ([-\d.]+)\) scale \(([-\d.]+)", RegexOptions.Multiline)
			.Select(m => m.Groups.Values.Skip(1).Select(v => float.Parse(v.Value, CultureInfo.InvariantCulture)).ToArray());
		// The drawn-in bonus must be a world Bonus within 0.5 of the player on both axes, with a
		// scale below 0.5.
		Assert.Contains(drawn, b => Math.Abs(b[0] - px) < 0.5f && Math.Abs(b[1] - py) < 0.5f && b[2] < 0.5f);
	}

	[Fact]
	public void TheLiveStar_AppearsAt700Points_AndTouchingItAddsALife()
	{
		string to700 = Game.Play + "move Player 705 8\nframes 3\nshow\n";
		var star = Game.Pos(new Game(to700).Shows[0], "root \"LiveStar(Clone)\"");
		var g = new Game(to700 + FormattableString.Invariant($"move Player {star.x - 0.3f} {star.y}\nframes 3\nshow\n"));
		Assert.Equal("1", Game.Value(g.Shows[^1], "player", "lives"));
		Assert.Equal("1", Game.Text(g.Shows[^1], "Main menu/ScreenComponentsCanvas_/Indicator/LiveImage/LiveText"));
		Assert.Contains("sound \"Player/Sounds/BonusSound\" playing", g.Shows[^1]);
	}
}
