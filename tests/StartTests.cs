/*
 * Starts at the menu, shows it, then runs and checks that the play button is gone, the points rise
 * and the camera stays 4 units ahead of the player.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void PlayFromTheMenu_TapAndRun_PointsGrowAndTheCameraFollows()
	{
		var g = new Game("show\n" + Game.Run + "frames 60\nshow\nframes 60\nshow\n");
		Assert.Contains("text \"Main menu/MainMenuCanvas/PlayButton/PlayText\" \"Play\"", g.Shows[0]);
		Assert.DoesNotContain("Exception", g.Output);
		Assert.DoesNotContain("PlayButton", g.Shows[1]);
		int first = int.Parse(Game.Text(g.Shows[1], "Main menu/ScreenComponentsCanvas_/LenText_"));
		int second = int.Parse(Game.Text(g.Shows[2], "Main menu/ScreenComponentsCanvas_/LenText_"));
		// Both readings are positive and strictly increasing; the message prints them if not.
		Assert.True(second > first && first > 0, $"{first} {second}");
		var (px, _) = Game.Pos(g.Shows[2], "player");
		var (cx, _) = Game.Pos(g.Shows[2], "camera");
		Assert.Equal(px + 4, cx, 2);
	}
}
