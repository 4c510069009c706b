/*
 * Each case meets a deadly object through Game.Meet and takes four shows: just after the touch,
 * shortly before the end delay, after it, and 600 frames later. These check the death animation
 * and sound, the camera, the game over score and the saved total.
 */
using Xunit;

public class DeathTests
{
	const string Canvas = "text \"Main menu/GameOverMenuCanvas/ScoreNum\"";

	[Theory]
	[InlineData("Platform_[1-5]\\(Clone\\)/Spear", 0, "Player/SpearDeath\" isStartSpearDeathAnim", "SpearDeathSound", 3, "Spear/Blood\" isStartSpearBloodAnim")]
	[InlineData("Enemy3Holder\\(Clone\\)/Saw", 0, "Player/SawCutting\" isStartSawCuttingAnim", "SawCuttingDeathSound", 4, null)]
	[InlineData("Enemy6Holder\\(Clone\\)/Electricity", 0, "Player/ElectricityDeath\" isStartElectricityDeathAnim", "ElectricityDeathSound", 3, null)]
	[InlineData("Enemy5Holder\\(Clone\\)", 0, "Player/InternalExlosion\" isStartInternalExplosionAnim", "WaveEnemyDeathSound", 4, null)]
	[InlineData("Enemy1Holder\\(Clone\\)/Thorn", 0, "Player/EnemyShipDeath\" isStartEnemyShipDeathAnim", "ThornEnemyDeathSound", 4, null)]
	[InlineData("BlackHole\\(Clone\\)/OutPart", 2, "Player/FlipperMain\" isStartBlackHoleDeathAnim", null, 4.5, null)]
	public void TouchingADeadlyThing_KillsWithItsAnimationAndSound_ThenEndsTheLifeOnce(string target, float dx, string anim, string sound, float delay, string also)
	{
		// Sets the second show 20 frames before the delay ends and the third 20 frames after it,
		// at 60 frames a second. A delay of 3 gives 160 frames.
		int before = (int)(delay * 60) - 20;
		var g = Game.Meet(target, $"frames 4\nshow\nframes {before}\nshow\nframes 40\nshow\nframes 600\nshow\n", dx);
		Assert.DoesNotContain("Exception", g.Output);
		Assert.Contains("anim \"" + anim, g.Shows[^4]);
		if (sound != null) Assert.Contains($"sound \"Player/Sounds/{sound}\" playing", g.Shows[^4]);
		if (also != null) Assert.Contains(also, g.Shows[^4]);
		// Only spear and black hole deaths may move the camera between the first two shows.
		if (!anim.Contains("Spear") && !anim.Contains("BlackHole")) Assert.Equal(Game.Value(g.Shows[^4], "camera", ""), Game.Value(g.Shows[^3], "camera", ""));
		Assert.DoesNotContain(Canvas, g.Shows[^3]);
		Assert.Contains(Canvas, g.Shows[^2]);
		// The total saved in the Summary Score pref equals the shown score, since every run starts
		// with a fresh prefs file.
		Assert.Equal(Game.Text(g.Shows[^2], "Main menu/GameOverMenuCanvas/ScoreNum"), Game.Value(g.Shows[^1], "pref Summary Score", ""));
	}
}
