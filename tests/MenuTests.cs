/*
 * Tests the menus, pause, music, localization, the debug console and ad removal through the host.
 * Several cases reach the game over screen first and then call menu methods directly with send.
 * Shows between the calls check texts, animator flags, sounds and prefs.
 */
using System.Text.RegularExpressions;
using Xunit;

public class MenuTests
{
	const string Shop = "\"Main menu/GameOverMenuCanvas/ShopPanel\"";
	/// <summary>
	/// A fall at x 180 ends the run with a score, so the shop has sweets to spend.
	/// </summary>
	const string GameOver = Game.Run + "move Player 180 -6.4\nframes 150\n";

	[Fact]
	public void Shop_ShowsTheSweetsAndPrices_BuysWhileTheyLast_ThenShakesTheCounter_AndClosesOnce()
	{
		var g = new Game(GameOver + "send \"Main menu/GameOverMenuCanvas/ShopHolder/ShopButton\" createShop\nframes 2\nshow\n"
			+ $"send {Shop} buyRopeForSweets\nframes 1\nshow\nsend {Shop} buyBubbleForSweets\nframes 1\nshow\n"
			+ $"send {Shop}/ScoreSweet stopAnimSweetScore\nsend \"Main menu/GameOverMenuCanvas/ShopTable\" removeShop\nframes 1\nshow\n"
			+ $"send {Shop} destroy\nsend {Shop} destroy\nframes 1\nshow\n");
		int sweets = int.Parse(Game.Value(g.Shows[0], "pref Summary Score", ""));
		// Between 150 and 300 sweets buy exactly one item at 150. The second buy fails and sets
		// isRotate on the counter.
		Assert.True(sweets >= 150 && sweets < 300);
		Assert.Equal(sweets.ToString(), Game.Text(g.Shows[0], "Main menu/GameOverMenuCanvas/ShopPanel/ScoreSweet/SweetText"));
		Assert.Equal("150", Game.Text(g.Shows[0], "Main menu/GameOverMenuCanvas/ShopPanel/GoldPanel/CostTextRope"));
		Assert.Equal("150", Game.Text(g.Shows[0], "Main menu/GameOverMenuCanvas/ShopPanel/GoldPanel/CostTextBubble"));
		Assert.Equal((sweets - 150).ToString(), Game.Text(g.Shows[1], "Main menu/GameOverMenuCanvas/ShopPanel/ScoreSweet/SweetText"));
		Assert.Equal((sweets - 150).ToString(), Game.Value(g.Shows[2], "pref Summary Score", ""));
		Assert.Contains("ScoreSweet\" isRotate", g.Shows[2]);
		// After stopAnimSweetScore and removeShop, the counter has stopped rotating and the panel
		// animates with isUp.
		Assert.DoesNotContain("isRotate", g.Shows[3]);
		Assert.Contains("anim \"Main menu/GameOverMenuCanvas/ShopPanel\" isUp", g.Shows[3]);
		// Destroy is sent twice. The panel must be gone, and the whole output must contain no "no
		// method" line.
		Assert.DoesNotContain("ShopPanel", g.Shows[4]);
		Assert.DoesNotContain("ShopTable", g.Shows[4]);
		Assert.DoesNotContain("no method", g.Output);
	}

	[Fact]
	public void About_OpensClosesAndIsRemovedOnce()
	{
		const string Panel = "\"Main menu/MainMenuCanvas/AboutMenuCanvas(Clone)/AboutPanel\"";
		var g = new Game("send \"Main menu/MainMenuCanvas/AboutImage/AboutButton\" showMenuAbout\nframes 1\nshow\n"
			+ "send \"Main menu/MainMenuCanvas/AboutMenuCanvas(Clone)/Background\" hideAbout\nframes 1\nshow\n"
			+ $"send {Panel} removeAboutTable\nsend {Panel} removeAboutTable\nframes 1\nshow\n");
		Assert.Contains("image \"Main menu/MainMenuCanvas/AboutMenuCanvas(Clone)/AboutPanel\"", g.Shows[0]);
		Assert.Contains("anim " + Panel + " showMenuAboutState=2", g.Shows[1]);
		Assert.DoesNotContain("AboutMenuCanvas", g.Shows[2]);
		Assert.DoesNotContain("Exception", g.Output);
	}

	[Fact]
	public void Pause_FromTheSystem_ShowsOneText_BlocksJumps_AndATapOnItResumes()
	{
		// Pausing twice must give one pause text. A tap while paused must not jump, so y stays
		// -3.76. After pauseHideButton a tap jumps, which needs an upward velocity above 5.
		var g = new Game(Game.Run + "frames 30\nsend \"Main menu\" OnApplicationPause true\nsend \"Main menu\" OnApplicationPause true\ntap\nframes 10\nshow\n"
			+ "send \"Main menu\" pauseHideButton\nframes 1\nshow\ntap\nframes 5\nshow\n");
		Assert.Equal("True", Game.Value(g.Shows[0], "frame", "paused"));
		Assert.Single(Regex.Matches(g.Shows[0], "^text \"PauseText\\(Clone\\)\" \"Pause\"", RegexOptions.Multiline));
		Assert.Equal(-3.76f, Game.Pos(g.Shows[0], "player").y, 2);
		Assert.Equal("False", Game.Value(g.Shows[1], "frame", "paused"));
		Assert.DoesNotContain("PauseText", g.Shows[1]);
		Assert.True(Game.Pos(g.Shows[2], "player", "velocity").y > 5);
	}

	[Fact]
	public void Music_MenuTheme_ThenTheGameTracksInTurn_AndSoundOffMutesThemAll()
	{
		// The shows come at the menu, 60 frames into play, 600 frames later, with music off, and
		// with music back on.
		var g = new Game("show\n" + Game.Run + "frames 60\nshow\nframes 600\nshow\nsend Music SetMusicStatus false\nframes 1\nshow\nsend Music SetMusicStatus true\nframes 1\nshow\n");
		Assert.Contains("sound \"Music/Menu\" playing\n", g.Shows[0]);
		Assert.Contains("sound \"Music/Music2\" playing\n", g.Shows[1]);
		Assert.DoesNotContain("Music/Menu", g.Shows[1]);
		Assert.Contains("sound \"Music/Music1\" playing\n", g.Shows[2]);
		Assert.Contains("sound \"Music/Music1\" playing muted", g.Shows[3]);
		Assert.Contains("sound \"Music/Music1\" playing\n", g.Shows[4]);
	}

	[Theory]
	[InlineData("ru_RU.UTF-8", "Играть", "Font_Rus", "200.00x100.00 anchors 0.30-0.30", "title")]
	[InlineData("zh_CN.UTF-8", "开始", "Font_Ch", null, "title_ch")]
	[InlineData("en_US.UTF-8", "Play", null, null, "title")]
	public void Localization_FollowsTheSystemLanguage(string lang, string play, string font, string size, string title)
	{
		// The language comes from LANG, which Game passes to the host.
		string s = new Game("show\n", lang: lang).Shows[0];
		Assert.Equal(play, Game.Text(s, "Main menu/MainMenuCanvas/PlayButton/PlayText"));
		Assert.Equal(font, Game.Value(s, "text \"Main menu/MainMenuCanvas/PlayButton/PlayText\"", "font"));
		Assert.Equal(font, Game.Value(s, "text \"Main menu/MainMenuCanvas/TutorialText\"", "font"));
		// A size is expected only in Russian. In the other languages no size is printed, so the
		// comparison is with null.
		Assert.Equal(size, Game.Value(s, "image \"Main menu/MainMenuCanvas/PlayButton\"", "size") is string v ? v + " anchors " + Game.Value(s, "image \"Main menu/MainMenuCanvas/PlayButton\"", "anchors") : null);
		Assert.Equal(title, Game.Value(s, "image \"Main menu/MainMenuCanvas/title\"", "sprite"));
		// The empty tutorial text with a font and scale (0.40, 0.50) shows only for the languages
		// that set a font.
		Assert.Equal(font != null, s.Contains("TutorialText\" \"\" font " + font + " scale (0.40, 0.50)"));
	}

	[Fact]
	public void DebugConsole_ADoubleTapShowsTheLog_ClearEmptiesIt_AnotherHidesIt()
	{
		// A single tap at (640, 400) draws no GUI, but a double tap there opens the log. A tap at
		// (640, 60) presses Clear, leaving an empty label, and a second double tap hides the log.
		var g = new Game(GameOver + "tap 640 400\nframes 1\nshow\ntap 640 400 2\nframes 1\nshow\ntap 640 60\nframes 1\nshow\ntap 640 400 2\nframes 1\nshow\n");
		Assert.DoesNotContain("gui ", g.Shows[0]);
		Assert.Contains("gui button \"Clear\"", g.Shows[1]);
		Assert.Matches("gui label \"[^\"]*Current best F = \\d+\nGameCenter:showBF\\(\\)", g.Shows[1]);
		Assert.Contains("gui label \"\"", g.Shows[2]);
		Assert.DoesNotContain("gui ", g.Shows[3]);
	}

	[Fact]
	public void Ads_ThePurchaseCallbackRemovesTheButton_AlsoAtTheNextStart()
	{
		string prefs = Path.GetTempFileName();
		// The prefs file is shared, so the ad button stays hidden in the next run too.
		var g = new Game("frames 1\nshow\nsend \"Main menu/MainMenuCanvas/ADSImage/ADSButton\" isAdsRemoved\nframes 1\nshow\n", prefs);
		Assert.Contains("ADSImage", g.Shows[0]);
		Assert.DoesNotContain("ADSImage", g.Shows[1]);
		Assert.DoesNotContain("ADSImage", new Game("frames 1\nshow\n", prefs).Shows[0]);
	}
}
