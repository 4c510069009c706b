/*
 * Flies the camera through the generated world once and reuses that run in every test through a
 * Lazy Game. Pass i moves the player to i × 23 and looks twice, so pass p owns shows 2p and 2p +
 * 1. World parses each world line into path, position and the rest of the line. Changed diffs the
 * two looks of a pass to find the objects that moved on their own.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

public class WorldTests
{
	// the camera flown ahead chunk by chunk, two looks 20 frames apart each time
	static readonly Lazy<Game> flight = new Lazy<Game>(() => new Game(Game.Play
		+ string.Concat(Enumerable.Range(1, 56).Select(i => $"move Player {i * 23} 8\nframes 20\nshow\nframes 20\nshow\n"))));

	/// <summary>
	/// InvariantCulture makes the parse expect a dot decimal point whatever the machine's locale.
	/// </summary>
	static List<(string path, float x, float y, string rest)> World(string show) => Regex.Matches(show, "^world \"World/([^\"]*)\" \\(([-\\d.]+), ([-\\d.]+)\\)(.*)$", RegexOptions.Multiline)
		.Select(m => (m.Groups[1].Value, float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture), m.Groups[4].Value)).ToList();

	// what changed between the two looks of a pass: the paths that moved, turned or showed up
	static IEnumerable<string> Changed(int pass)
	{
		var a = World(flight.Value.Shows[2 * pass]);
		// Tuples compare field by field, so any change of x, y or the rest of the line counts.
		// "(Clone)" is stripped so paths match the prefab names.
		return World(flight.Value.Shows[2 * pass + 1]).Where(o => !a.Contains(o)).Select(o => Regex.Replace(o.path, "\\(Clone\\)", ""));
	}

	[Fact]
	public void Chunks_ArePlacedAheadAndTakenBack_FirstTenSecondsEasy_LiveStarEvery700()
	{
		Game g = flight.Value;
		Assert.DoesNotContain("Exception", g.Output);
		string[] easy = { "Enemy1Holder", "Enemy2Holder", "Enemy3Holder", "Platform_0", "Bonus" };
		for (int i = 0; i < g.Shows.Length; i++)
		{
			float cam = Game.Pos(g.Shows[i], "camera").x;
			var world = World(g.Shows[i]);
			Assert.NotEmpty(world);
			// Every object lies within 40 units of the camera, so chunks left behind must have
			// been removed.
			Assert.All(world, o => Assert.InRange(o.x, cam - 40, cam + 40));
			// The first 28 shows are passes 0 to 13. Splitting at "(" keeps only the chunk root,
			// such as Enemy1Holder.
			if (i < 28) Assert.All(world, o => Assert.Contains(o.path.Split('(')[0], easy));
			if (Game.Num(g.Shows[i], "player", "points") > 710) Assert.Contains("root \"LiveStar(Clone)\"", g.Shows[i]);
			else Assert.DoesNotContain("LiveStar", g.Shows[i]);
		}
		// At least one look holds a chunk outside the easy set.
		Assert.Contains(g.Shows, s => World(s).Any(o => !easy.Contains(o.path.Split('(')[0])));
	}

	[Fact]
	public void PastAThousandPoints_Enemies236SwingUpAndDown()
	{
		Func<string, bool> swinging = p => Regex.IsMatch(p, "^Enemy[236]Holder$");
		// 56 passes give a last pass of 55, and Range(46, last - 46) covers passes 46 to 54.
		int last = flight.Value.Shows.Length / 2 - 1;
		Assert.DoesNotContain(Enumerable.Range(0, 40).SelectMany(Changed), p => swinging(p));
		Assert.Contains(Enumerable.Range(46, last - 46).SelectMany(Changed), p => swinging(p));
	}

	[Fact]
	public void Enemies_Meteors_AndBlackHoles_MoveOnTheirOwn_AMeteorTurnsBackAtTheBound()
	{
		// pins and saws before the hard motion (past a thousand points) moves them too
		var early = Enumerable.Range(0, 40).SelectMany(Changed).ToHashSet();
		Assert.Contains("Enemy2Holder/Pin1", early);
		Assert.Contains("Enemy3Holder/Saw", early);
		var changed = Enumerable.Range(0, flight.Value.Shows.Length / 2).SelectMany(Changed).ToHashSet();
		foreach (string p in new[] { "Enemy4Holder", "Platform_3/Meteor", "BlackHole/OutPart" })
			Assert.Contains(p, changed);
		Assert.Contains(changed, p => p.StartsWith("Enemy5Holder/Wind"));
		Assert.Contains(flight.Value.Shows, s => s.Contains("anim \"World/Enemy4Holder(Clone)\" state Lights"));
		// the camera held where a meteor flies down: it turns back at the bound
		var meteor = new Game(Game.Play + Game.Passes(1, 21).Replace("show\n", "") + string.Concat(Enumerable.Repeat("move Player 483 8\nframes 20\nshow\n", 40)))
			.Shows.SelectMany(World).Where(o => o.path.EndsWith("/Meteor")).Select(o => o.y).ToList();
		Assert.Contains(meteor, y => y < -7);
		// The meteor gets below -7 but never leaves ±7.7.
		Assert.All(meteor, y => Assert.InRange(y, -7.7f, 7.7f));
	}
}
