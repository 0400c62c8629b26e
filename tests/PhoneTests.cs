/*
 * Runs the game in its own process under a chosen platform, language and device, and checks from
 * its log which ads start and which store links and share texts the title and ending buttons
 * produce.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The phone-only jobs, each run as a fresh start of the game (Commonobjs keeps a static).</summary>
public class PhoneTests
{
	[Theory]
	[InlineData("LinuxPlayer", "English", "PC", null)]
	[InlineData("Android", "Japanese", "PC", "Ad: ADG init")]
	[InlineData("Android", "English", "PC", "Ad: AdMob banner YOUR_ANDROID_BANNER_AD_UNIT_ID SmartBanner at Bottom requested")]
	[InlineData("IPhonePlayer", "Japanese", "iPad", "Ad: AdMob banner YOUR_IOS_BANNER_AD_UNIT_ID SmartBanner at Bottom requested")]
	public void AdsFollowThePhoneAndOneCommonsServesEveryScene(string platform, string language, string device, string ad)
	{
		string log = Game.Process("click ButtonPushTitle\nwait 1.2\nclick CMPlay\n",
			"--platform", platform, "--language", language, "--device", device, "--prefs", Game.NewPrefs());
		// The title loads twice, yet the Chartboost interstitial must be cached just once and the
		// phone's banner requested just once; on LinuxPlayer neither ADG nor AdMob may appear.
		Assert.Equal(2, Regex.Matches(log, "Scene loaded: TitleScene").Count);
		Assert.Single(Regex.Matches(log, "Ad: Chartboost cache interstitial at Home Screen"));
		Assert.Contains("Ad: Chartboost show interstitial at Home Screen", log);
		Assert.DoesNotContain("no receiver", log);
		if (ad == null) Assert.DoesNotMatch("ADG|AdMob", log);
		else Assert.Single(Regex.Matches(log, Regex.Escape(ad)));
	}

	[Theory]
	[InlineData("LinuxPlayer", "TitleScene", "click OurApps\nclick Review\nclick SocialPostT\n", "Sound: SE_001", "OpenURL|Share")]
	[InlineData("Android", "TitleScene", "click OurApps\nclick SocialPostT\n",
		"OpenURL: https://play.google.com/store/apps/developer?id=Example+Studio\nSound: SE_001\nShare: \"脱出ゲーム DOOORS 5 \" https://play.google.com/store/apps/details?id=com.drarivia.DOOORS5", "itms")]
	[InlineData("IPhonePlayer", "Ending", "click Review\nclick SocialPost\n",
		"OpenURL: itms-apps://itunes.apple.com/WebObjects/", "play.google")]
	public void StoreLinksAndSharesFollowThePlatform(string platform, string scene, string commands, string expected, string absent)
	{
		string log = Game.Process(commands, "--platform", platform, "--language", "Japanese", "--scene", scene, "--prefs", Game.NewPrefs());
		// Carriage returns are stripped so the multi-line Android expectation matches whatever
		// line ends the process writes; absent is a regex, so OpenURL|Share rules out both.
		Assert.Contains(expected, log.Replace("\r", ""));
		Assert.DoesNotMatch(absent, log);
		// On iPhone the share line also names an image, socialimage.png under a Raw folder, after
		// the App Store link.
		if (platform == "IPhonePlayer") Assert.Matches("Share: \"脱出成功！ DOOORS 5\" http://itunes.apple.com/app/idYOUR_APP_STORE_ID image .*/Raw/socialimage.png", log);
	}
}
