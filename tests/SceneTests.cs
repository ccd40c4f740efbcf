using UnityEngine;
using Xunit;

// The stand-ins keep their state in statics: one test at a time, each from a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Fresh
{
	// A new start of the program: nothing saved, nothing asked, no button held.
	public static void Reset() {
		// Clears the saved prefs, so Start reads its defaults and options stored by one test
		// cannot reach another.
		PlayerPrefs.DeleteAll();
		Application.levelAsked = -1; Application.quitAsked = false;
		XBikeEventReceiver.Left = false; XBikeEventReceiver.Right = false;
		// Only time is reset here, because Scene.Frame sets deltaTime before each Update.
		Time.time = 0;
	}

	public static menus Scene(string presses = "") {
		Reset();
		// global:: is needed because inside Fresh the name Scene means this method, not the scene
		// class.
		menus m = global::Scene.Build();
		Press(m, presses);
		return m;
	}

	public static void Press(menus m, string presses) {
		foreach (char c in presses) {global::Scene.Press(m, c);}
	}
}

public class MainMenuTests
{
	[Fact]
	public void LeftStepsTheFocusOncePerPressAndWraps() {
		menus m = Fresh.Scene();
		XBikeEventReceiver.Left = true;
		// Held over three frames, Left steps the focus only once: a press counts when the button
		// goes down, not on every frame it is held.
		Scene.Frame(m); Scene.Frame(m); Scene.Frame(m);
		Assert.Equal(1, m.focus_index);
		XBikeEventReceiver.Left = false;
		// A released frame is needed before the next press can count.
		Scene.Frame(m);
		Fresh.Press(m, "lll");
		Assert.Equal(4, m.focus_index);
		Fresh.Press(m, "l");
		// The menu has five entries, so a fifth step from 4 wraps to 0.
		Assert.Equal(0, m.focus_index);
		Assert.Equal(0, m.menu_id);
	}

	[Fact]
	public void QuitDialogCancelsThenQuits() {
		menus m = Fresh.Scene("llllr");
		// The dialog opens with focus 2, and right there cancels back to the Quit entry.
		Assert.Equal(4, m.menu_id); Assert.Equal(2, m.focus_index);
		Assert.True(m.quit_butt[1].guiTexture.enabled);
		Fresh.Press(m, "r");
		Assert.Equal(0, m.menu_id); Assert.Equal(4, m.focus_index);
		Assert.False(m.quit_butt[1].guiTexture.enabled);
		Assert.False(Application.quitAsked);
		// Opens the dialog again and moves focus to 1, where right asks to quit.
		Fresh.Press(m, "rl");
		Assert.Equal(1, m.focus_index);
		Fresh.Press(m, "r");
		Assert.True(Application.quitAsked);
	}

	[Fact]
	public void CreditsRiseFromBelowTheScreenAndGoBack() {
		menus m = Fresh.Scene("lll");
		Scene.Press(m, 'r');
		Assert.Equal(5, m.menu_id);
		Assert.True(m.credits_butt[1].guiTexture.enabled); Assert.False(m.main_butt[0].guiTexture.enabled);
		float y = m.credits_butt[1].position.y;
		// The credits start at -0.8 and rise 0.1 × 1/60 ≈ 0.0017 per frame shown, so after one
		// press they are still just above -0.8.
		Assert.InRange(y, -0.8f, -0.79f);
		Scene.Frame(m);
		Assert.True(m.credits_butt[1].position.y > y);
		Fresh.Press(m, "r");
		Assert.Equal(0, m.menu_id);
		Assert.False(m.credits_butt[1].guiTexture.enabled); Assert.True(m.main_butt[0].guiTexture.enabled);
	}
}

public class ChallengeTableTests
{
	[Fact]
	public void AwakeBuildsTheThirtyLevelsByTheirRules() {
		// Scene.Build calls ChallengeList.Awake, so the levels are already in place.
		Challenge[] levels = Fresh.Scene().challengelist.levels;
		Assert.Equal(30, levels.Length);
		Assert.Equal(new[] {0, 0, 1, 110, 1}, new[] {levels[0].game_type, levels[0].track_id, levels[0].GameLaps, levels[0].attack_time, levels[0].CarCount});
		Assert.Equal(new[] {1, 0, 12, 0, 4}, new[] {levels[29].game_type, levels[29].track_id, levels[29].GameLaps, levels[29].attack_time, levels[29].CarCount});
		Assert.Equal(new[] {2, 1, 0, 3}, levels[29].car_id);
		Assert.Equal(new[] {1.01f, 0.95f, 0.95f, 0.95f}, levels[29].car_speed);
		foreach (Challenge level in levels) {
			if (level.game_type == 0) {
				// A solo run: one car against the clock.
				Assert.Equal(1, level.CarCount); Assert.True(level.attack_time > 0);
			} else {
				// A race: slot 0 starts furthest back, three apart, the last used slot at 0.
				Assert.InRange(level.CarCount, 2, 4); Assert.Equal(0, level.attack_time);
				// Grid positions are 3 apart and end at 0: for four cars, slots 0 to 3 get −9, −6,
				// −3 and 0.
				for (int j = 0; j < level.CarCount; j++) {Assert.Equal(3 * (j - level.CarCount + 1), level.car_grid[j]);}
			}
			// Slots past CarCount still hold speed 1 and grid 4j; slot 3 of a two-car level, for
			// example, holds grid 12.
			for (int j = level.CarCount; j < 4; j++) {Assert.Equal(1, level.car_speed[j]); Assert.Equal(4 * j, level.car_grid[j]);}
		}
	}
}
