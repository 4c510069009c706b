// The host example: builds the scene, runs the engine loop and plays the game from commands on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public static class Program
{
	/// <summary>
	/// Counts the Engine.Frame calls made so far. Show prints it as the frame number.
	/// </summary>
	static int frame;

	public static int Main()
	{
		// Invariant culture makes printed floats use a dot. The tests parse them with the
		// invariant culture.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Console.OutputEncoding = Encoding.UTF8;
		Scene.Build();
		Engine.Load();
		// One frame runs before any command, so the first show already sees the state after one
		// update.
		Step(1);
		string line;
		// Commands are read until standard input closes, and then the process exits with 0.
		while ((line = Console.ReadLine()) != null)
			Run(line);
		return 0;
	}

	static void Step(int n)
	{
		for (int i = 0; i < n; i++, frame++) Engine.Frame();
	}

	/// <summary>
	/// Splits a line on whitespace outside double quotes. The quote marks are dropped, and `any`
	/// lets "" count as an empty word. For example, `send "Main menu" alphaOn false` gives send,
	/// Main menu, alphaOn and false.
	/// </summary>
	static List<string> Words(string line)
	{
		var words = new List<string>();
		var cur = new StringBuilder();
		bool quoted = false, any = false;
		foreach (char c in line)
		{
			if (c == '"') { quoted = !quoted; any = true; }
			else if (char.IsWhiteSpace(c) && !quoted)
			{
				if (any) words.Add(cur.ToString());
				cur.Clear();
				any = false;
			}
			else { cur.Append(c); any = true; }
		}
		if (any) words.Add(cur.ToString());
		return words;
	}

	static float Num(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static void Run(string line)
	{
		List<string> w = Words(line);
		// Blank lines and lines starting with # are skipped without being echoed.
		if (w.Count == 0 || w[0].StartsWith("#")) return;
		// The echo is prefixed with "> ". The tests split the output on "> show" to find each
		// show.
		Console.WriteLine("> " + line.Trim());
		try
		{
			switch (w[0])
			{
				case "frames":
					Step(w.Count > 1 ? int.Parse(w[1]) : 1);
					break;
				case "tap":
					// With an x and a y the tap goes to that point, otherwise to the screen
					// centre. The click count is the lone argument when there is one, the fourth
					// word when there are four, and 1 otherwise. "tap 640 400 2" gives (640, 400)
					// with 2 clicks, and "tap 3" gives the centre with 3 clicks.
					bool at = w.Count >= 3;
					Input.Tap(at ? Num(w[1]) : Screen.width / 2, at ? Num(w[2]) : Screen.height / 2,
						w.Count == 2 ? int.Parse(w[1]) : w.Count >= 4 ? int.Parse(w[3]) : 1);
					break;
				case "press":
				case "release":
					Pointer(w[0] == "press", w[1]);
					break;
				case "send":
					Send(w);
					break;
				case "move":
					GameObject g = Named(w[1]);
					if (g != null) g.transform.position = new Vector3(Num(w[2]), Num(w[3]), g.transform.position.z);
					break;
				case "show":
					Show();
					break;
				default:
					Console.WriteLine("unknown command " + w[0]);
					break;
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentOutOfRangeException || e is OverflowException)
		{
			Console.WriteLine("bad arguments: " + line.Trim());
		}
	}

	static GameObject Named(string path)
	{
		GameObject g = Engine.FindPath(path);
		if (g == null) Console.WriteLine("no object " + path);
		return g;
	}

	static void Pointer(bool down, string path)
	{
		GameObject g = Named(path);
		if (g == null) return;
		int n = 0;
		// The loop walks a copy of the component list, so a handler that adds or removes
		// components does not change what this loop visits.
		foreach (Component c in g.components.ToArray())
		{
			try
			{
				if (down && c is IPointerDownHandler d) { d.OnPointerDown(new PointerEventData(null)); n++; }
				if (!down && c is IPointerUpHandler u) { u.OnPointerUp(new PointerEventData(null)); n++; }
			}
			catch (Exception e) { Debug.LogException(e); }
		}
		if (n == 0) Console.WriteLine("no pointer handler on " + path);
	}

	static void Send(List<string> w)
	{
		GameObject g = Named(w[1]);
		if (g == null) return;
		// Each word after the method name becomes a bool, an int or a float, tried in that order,
		// else it stays a string. "true", "3", "2.5" and "abc" give a bool, an int, a float and a
		// string.
		object[] args = w.Skip(3).Select(a => bool.TryParse(a, out bool b) ? b
			: int.TryParse(a, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i
			: float.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : (object)a).ToArray();
		// No arguments pass null, one passes that value, and more pass the whole array.
		object arg = args.Length == 0 ? null : args.Length == 1 ? args[0] : args;
		if (Engine.Send(g, w[2], arg) == 0) Console.WriteLine("no method " + w[2] + " on " + w[1]);
	}

	static string PathOf(GameObject g)
	{
		string path = g.name;
		for (Transform t = g.transform.parent; t != null; t = t.parent) path = t.gameObject.name + "/" + path;
		// The path is quoted, matching the quoted paths that commands and tests use.
		return "\"" + path + "\"";
	}

	/// <summary>
	/// Multiplies the alphas of every CanvasGroup from the object up to the root. Groups at 0.5 and
	/// 0.4 give 0.2.
	/// </summary>
	static float GroupAlpha(GameObject g)
	{
		float a = 1;
		for (Transform t = g.transform; t != null; t = t.parent)
		{
			CanvasGroup cg = t.GetComponent<CanvasGroup>();
			if (cg) a *= cg.alpha;
		}
		return a;
	}

	/// <summary>
	/// Only ancestors are checked, so an object tagged WG is not itself under the world.
	/// </summary>
	static bool UnderWorld(GameObject g)
	{
		for (Transform t = g.transform.parent; t != null; t = t.parent)
			if (t.CompareTag("WG")) return true;
		return false;
	}

	static string F(float f) => f.ToString("0.00", CultureInfo.InvariantCulture);
	/// <summary>
	/// Only x and y are printed, each with two decimals.
	/// </summary>
	static string V(Vector3 v) => "(" + F(v.x) + ", " + F(v.y) + ")";

	// what a player would see and hear
	static void Show()
	{
		List<GameObject> active = Engine.FindAllActive(g => true);
		Console.WriteLine("frame " + frame + " time " + F(Time.time) + " paused " + GameState.getPaused() + " mainMenu " + GameState.isMainMenu());
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if (player)
		{
			PlayerController pc = player.GetComponent<PlayerController>();
			Rigidbody2D rb = player.GetComponent<Rigidbody2D>();
			Console.WriteLine("player " + V(player.transform.position) + " velocity " + V(rb.velocity) + " alive " + pc.GetPlayerAliveState()
				+ " kinematic " + rb.isKinematic + " lives " + pc.GetPlayerLivesCount() + " points " + pc.GetCurrentSessionPoints()
				+ " parts " + string.Join(",", player.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name)));
		}
		Camera cam = Camera.main;
		if (cam) Console.WriteLine("camera " + V(cam.transform.position));
		foreach (GameObject g in active)
		{
			float alpha = GroupAlpha(g);
			// The group alpha is printed only when it is below 1.
			string a = alpha < 1 ? " alpha " + F(alpha) : "";
			Text t = g.GetComponent<Text>();
			if (t) Console.WriteLine("text " + PathOf(g) + " \"" + t.text + "\"" + a + (t.font ? " font " + t.font.name : "")
				+ (g.transform.localScale.x != 1 ? " scale " + V(g.transform.localScale) : ""));
			Image i = g.GetComponent<Image>();
			// The printed image alpha is the colour alpha times the group alpha.
			if (i) Console.WriteLine("image " + PathOf(g) + " sprite " + (i.sprite ? i.sprite.name : "none") + " alpha " + F(i.color.a * alpha)
				+ (g.transform.localScale.x != 1 ? " scale " + V(g.transform.localScale) : "")
				+ (g.transform is RectTransform rt && (rt.sizeDelta.x != 100 || rt.anchorMin.x != 0.5f) ? " size " + F(rt.sizeDelta.x) + "x" + F(rt.sizeDelta.y) + " anchors " + F(rt.anchorMin.x) + "-" + F(rt.anchorMax.x) : ""));
			Button b = g.GetComponent<Button>();
			if (b) Console.WriteLine("button " + PathOf(g) + " interactable " + b.interactable + a);
			Indicator ind = g.GetComponent<Indicator>();
			if (ind)
			{
				Animator an = g.GetComponent<Animator>();
				// Counts which of the Animator bools "1" to "9" are false. With bools 1 to 3 true,
				// this prints "fuel 6 of 9".
				Console.WriteLine("fuel " + Enumerable.Range(1, 9).Count(n => !an.GetBool(n.ToString())) + " of 9");
			}
			Animator anim = g.GetComponent<Animator>();
			if (anim && !ind)
			{
				// Lists the true bools, then every int as name=value, then the state when it is
				// not empty. Indicator objects are skipped here because their bools are already
				// reported as fuel.
				var on = anim.bools.Where(p => p.Value).Select(p => p.Key).Concat(anim.ints.Select(p => p.Key + "=" + p.Value)).ToList();
				if (anim.state != "") on.Add("state " + anim.state);
				if (on.Count > 0) Console.WriteLine("anim " + PathOf(g) + " " + string.Join(" ", on));
			}
			foreach (AudioSource s in g.components.OfType<AudioSource>())
				if (s.isPlaying) Console.WriteLine("sound " + PathOf(g) + " playing" + (s.mute ? " muted" : ""));
			// Parentless objects that have no Canvas print as root. Other objects under a
			// WG-tagged ancestor print as world only when their x is above -19.
			if (g.transform.parent == null && !g.GetComponent<Canvas>())
				Console.WriteLine("root " + PathOf(g) + " " + V(g.transform.position));
			else if (UnderWorld(g) && g.transform.position.x > -19)
				Console.WriteLine("world " + PathOf(g) + " " + V(g.transform.position) + (g.transform.eulerAngles.z != 0 ? " rotation " + F(g.transform.eulerAngles.z) : "")
					+ (g.transform.localScale.x != 1 ? " scale " + V(g.transform.localScale) : ""));
		}
		// The GUI calls and every stored pref are printed last, after the objects.
		foreach (string d in GUI.drawn) Console.WriteLine("gui " + d);
		foreach (var p in PlayerPrefs.All) Console.WriteLine("pref " + p.Key + " " + Convert.ToString(p.Value, CultureInfo.InvariantCulture));
	}
}
