using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>Each stage's playthrough from a fresh load: its wrong input's feedback, then the clear into the next scene, saved.</summary>
public class StageTests
{
	public static IEnumerable<object[]> Stages => Enumerable.Range(1, 40).Select(n => new object[] { n });

	[Theory]
	[MemberData(nameof(Stages))]
	public void PlaythroughClearsTheStage(int stage)
	{
		string prefs = Game.NewPrefs();
		Game.PlayFile($"Stage{stage:00}", $"Stage{stage:00}", prefs);
		// Clearing stage n saves n+1. Stage 40 saves 40, since no stage follows it.
		Assert.Equal(stage < 40 ? stage + 1 : 40, Game.SavedStages(prefs));
	}

	[Fact]
	public void EndingAnswersGoppachiOncePerTouchAndLeadsBackToTheTitle() =>
		Game.PlayFile("Ending", "Ending", Game.NewPrefs(40));
}
