using Xunit;

/// <summary>The scene helpers that no script names, where the scene table places them, seen working with `show`.</summary>
public class HelperTests
{
	/// <summary>
	/// Each row loads its scene afresh with its own empty preferences, so no row sees another's
	/// state.
	/// </summary>
	[Theory]
	// ShadouMove follows its ball; ObjectDeleter removes the sparks after their time; the trigger takes the pair away.
	[InlineData("Stage14", "show ShadowProjector02\n> position (-0.4, 0.01, 1)\nhit Tamatama02 Stage14Triger\nwait 1.9\nshow Sparks001(Clone)\n> ObjectDeleter\nwait 0.2\nshow Sparks001(Clone)\n> Sparks001(Clone): not in the scene\nshow ShadowProjector02\n> not in the scene")]
	// AutiMove travels to its target, AutiMove2 by its distance, each deleted after its time.
	[InlineData("Stage22", "click Toub01\nwait 2.5\nshow Skip01(Clone)\n> position (6, 0, 1.3)\nwait 0.3\nshow Skip01(Clone)\n> not in the scene\nwait 2.4\nshow Skip02(Clone)\n> position (-6, 0, -1.3)")]
	// HitSound sounds once, on its first contact with the floor.
	[InlineData("Stage11", "click Item04\nclick Toub01\nclick Itemget001\nclick Item01\nclick neji001\nhit nejiochisan(Clone) Floor\n> Sound: NejiFall\nhit nejiochisan(Clone) Floor\n!> NejiFall")]
	[InlineData("Stage11", "click Item04\nclick Toub01\nclick Itemget001\nclick Item01\nclick neji001\nhit nejiochisan(Clone) Kabe\nhit nejiochisan(Clone) Floor\n> Sound: NejiFall")]
	// ShadouMove2 keeps above its ball when the stage moves it.
	[InlineData("Stage35", "hit Sphere01 OchiTriger03\nwait 0.1\nshow SphereMarker\n> position (1.5, 9.55, 2)")]
	// DrugHandler04 turns, DrugHandler05 and 07 slide to their limits.
	[InlineData("Stage37", "drag Chikyu 100 0\nshow Chikyu\n> localEulerAngles (0, 310, 0)")]
	[InlineData("Stage34", "drag Druger 900 0\nshow Druger\n> position (1, 0, 0)")]
	[InlineData("Stage36", "drag Slider01 0 900\nshow Slider01\n> position (0, 1.8, 0)")]
	public void HelperWorksWhereTheSceneHoldsIt(string scene, string script) => Game.Play(scene, script, Game.NewPrefs());
}
