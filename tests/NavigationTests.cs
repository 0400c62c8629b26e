/*
 * Checks the navigation between the title, information and stage-select scenes, and how the Stages
 * count saved in a preferences file decides which select buttons open a stage.
 */
using Xunit;

public class NavigationTests
{
	[Fact]
	public void TitleLeadsThroughTheSelectScreenToStage01AndProgressIsKept()
	{
		string prefs = Game.NewPrefs();
		string log = Game.Process("click ButtonPushInfo\nwait 1.2\nclick ButtonPushTitle\nwait 1.2\nclick ButtonPushSSelect2\nwait 1.2\nclick ButtonPushTitle\nwait 1.2\nclick ButtonPushSSelect1\nwait 1.2\nclick SSbtn03\nwait 1.2\nclick SSbtn01\nwait 1.2\n", "--prefs", prefs);
		Assert.Matches(@"Scene loaded: TitleScene\n(.*\n)*Scene loaded: Information\n(.*\n)*Scene loaded: TitleScene\n(.*\n)*Scene loaded: StageSelect02\n(.*\n)*Scene loaded: TitleScene\n(.*\n)*Scene loaded: StageSelect01\nAd: Chartboost show interstitial(.*\n)*Scene loaded: Stage01", log.Replace("\r", ""));
		Assert.DoesNotContain("Stage03", log);
		Assert.Equal(1, Game.SavedStages(prefs));
	}

	/// <summary>
	/// On StageSelect02 the buttons count from Stage21: with 23 saved, SSbtn03 loads Stage23 and
	/// SSbtn04 gives no sound and no load; with 20 saved, even SSbtn01 stays shut.
	/// </summary>
	[Theory]
	[InlineData("StageSelect01", 3, "SSbtn04", "SSbtn03", "Stage03")]
	[InlineData("StageSelect02", 20, "SSbtn01", null, null)]
	[InlineData("StageSelect02", 23, "SSbtn04", "SSbtn03", "Stage23")]
	public void SavedStagesOpenExactlyTheButtonsBelowIt(string screen, int stages, string locked, string open, string opens)
	{
		string script = $"click {locked}\n!> Sound\nwait 1.2\n!> Scene loaded\n" + (open == null ? "" : $"click {open}\nwait 1.2\n> Scene loaded: {opens}\n");
		Game.Play(screen, script, Game.NewPrefs(stages));
	}
}
