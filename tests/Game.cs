/*
 * Starts the built host with `dotnet host.dll`, writes commands to its standard input and keeps
 * all of its output. The output is also split into the text of each show. The static helpers pull
 * values out of show lines. Meet first scans ahead in one run to find the pass where a target is
 * placed, then replays the same commands up to that pass and moves the player onto the target.
 */
using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

// Runs the host (the game's start) as a player would: commands in, what it shows out.
public class Game
{
	public readonly string Output;
	public readonly string[] Shows;

	public Game(string input, string prefs = null, string lang = "en_US.UTF-8")
	{
		var start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "host.dll") + "\"")
		{
			RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false,
		};
		// Each game gets a new empty prefs file unless the test passes one to share between runs.
		start.Environment["PLAYERPREFS"] = prefs ?? Path.GetTempFileName();
		start.Environment["LANG"] = lang;
		using Process p = Process.Start(start);
		// Tabs are removed from the input before it is sent to the host.
		p.StandardInput.Write(input.Replace("\t", ""));
		p.StandardInput.Close();
		Output = p.StandardOutput.ReadToEnd();
		p.WaitForExit();
		// Element i holds everything printed after the i-th show echo, up to the next one.
		Shows = Output.Split("> show\n").Skip(1).ToArray();
	}

	// the value after `key` on the line of a show that starts with `line`
	public static string Value(string show, string line, string key)
	{
		// Matches the first line starting with `line`, then `key` and a space, then a
		// parenthesised pair, a quoted string or one word. With key "", this is the first such
		// value after the prefix, so `text "A" "hi"` gives hi. Quotes are trimmed.
		Match m = Regex.Match(show, "^" + Regex.Escape(line) + ".*?" + Regex.Escape(key) + " (\\([^)]*\\)|\"[^\"]*\"|\\S+)", RegexOptions.Multiline);
		return m.Success ? m.Groups[1].Value.Trim('"') : null;
	}
	public static float Num(string show, string line, string key) => float.Parse(Value(show, line, key), CultureInfo.InvariantCulture);
	public static (float x, float y) Pos(string show, string line, string key = "")
	{
		string[] v = Value(show, line, key).Trim('(', ')').Split(", ");
		return (float.Parse(v[0], CultureInfo.InvariantCulture), float.Parse(v[1], CultureInfo.InvariantCulture));
	}
	public static string Text(string show, string path) => Value(show, "text \"" + path + "\"", "");

	// flies the camera ahead chunk by chunk (the player kept above the ceiling) until the world holds `target`,
	// then plays the same again and puts the player on it
	static readonly Dictionary<string, string> scans = new Dictionary<string, string>();
	/// <summary>
	/// Each pass moves the player to x = 23 times the pass number at y 8, runs 40 frames and shows.
	/// </summary>
	public static string Passes(int from, int to) => string.Concat(Enumerable.Range(from, to - from + 1).Select(i => $"move Player {i * 23} 8\nframes 40\nshow\n"));
	public static Game Meet(string target, string after, float dx = 0, float dy = 0, string before = "") => Meet(target, pass => after, dx, dy, before);
	public static Game Meet(string target, Func<int, string> after, float dx = 0, float dy = 0, string before = "")
	{
		string Passes(int n) => Game.Passes(1, n);
		string scan;
		// Scans are cached per `before` prefix and shared across tests. The lock guards the cache
		// when tests run concurrently.
		lock (scans)
			if (!scans.TryGetValue(before, out scan)) scans[before] = scan = new Game(Play + before + Passes(60)).Output;
		string[] shows = scan.Split("> show\n");
		int pass = Array.FindIndex(shows, s => Regex.IsMatch(s, "^world \"World/" + target, RegexOptions.Multiline));
		// FindIndex gives -1 when nothing matches, and shows[0] is the output before the first
		// show, so a found pass is always above 0.
		Assert.True(pass > 0, target + " never placed");
		Match m = Regex.Match(shows[pass], "^world \"World/" + target + @"[^""]*"" \(([-\d.]+), ([-\d.]+)\)", RegexOptions.Multiline);
		// The player lands 0.3 left of the target's printed position, shifted by dx and dy.
		float x = float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) + dx - 0.3f, y = float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture) + dy;
		return new Game(Play + before + Passes(pass) + string.Create(CultureInfo.InvariantCulture, $"move Player {x} {y}\n") + after(pass));
	}

	/// <summary>
	/// Starts endless mode and the world, fades out the main menu and lets 30 frames pass. Run also
	/// taps once.
	/// </summary>
	public const string Play = "send Player StartEndlessMode\nsend World startGame\nsend \"Main menu\" alphaOn false\nframes 30\n";
	public const string Run = Play + "tap\nframes 2\n";
}
