/*
 * Walks the single-race path from the main menu's second entry: the car view, the track view, the
 * setup page and the start, including the lock graphic and the locked notices. Cars and tracks
 * open when cars_unlock and tracks_unlock are within ChallengePassed. The second start test
 * therefore stores ChallengePassed 4 to open car 1 and track 1.
 */
using UnityEngine;
using Xunit;

public class SingleRaceTests
{
	/// <summary>
	/// Reads the text of a label entry, one built with GUIText rather than GUITexture.
	/// </summary>
	static string Label(Transform butt) {return ((GUIText)butt.GetComponent(typeof(GUIText))).text;}

	[Fact]
	public void TheCarViewStepsThroughTheCarsWithTheLock() {
		menus m = Fresh.Scene("lr");
		Assert.Equal(11, m.menu_id); Assert.Equal(0, m.car_id);
		Assert.Equal(4, m.dot_arr.Length); Assert.Same(m.dot_tex[1], m.dot_arr[0].guiTexture.texture);
		// Car 0 is open: cars_unlock[0] is 0, which is not above ChallengePassed 0.
		Assert.False(m.challenge_butt[8].guiTexture.enabled);
		Transform car = m.mycar;
		Fresh.Press(m, "r");
		Assert.Equal(1, m.car_id); Assert.Same(m.dot_tex[1], m.dot_arr[1].guiTexture.texture);
		// Car 1 needs ChallengePassed 2, so with 0 the lock shows.
		Assert.True(m.challenge_butt[8].guiTexture.enabled);
		// Stepping replaces the car model: the old one is destroyed and a new one is spawned.
		Assert.False(car); Assert.True(m.mycar);
		Fresh.Press(m, "rrr");
		Assert.Equal(0, m.car_id);
	}

	[Fact]
	public void ALockedCarOpensTheNoticeAndBackGoesToTheMainMenu() {
		menus m = Fresh.Scene("lrrlr");
		// With car 1 locked, its select entry opens notice 14 and plays neg_sound instead of going
		// to the track view.
		Assert.Equal(14, m.menu_id); Assert.True(m.neg_sound.isPlaying);
		Fresh.Press(m, "r");
		Assert.Equal(11, m.menu_id);
		Transform[] dots = m.dot_arr;
		Fresh.Press(m, "lr");
		Assert.Equal(0, m.menu_id); Assert.Equal(1, m.focus_index);
		Assert.All(dots, dot => Assert.False(dot));
		// The back entry sets fov to 35 again after GoSingleRace set it to 25 for the car view.
		Assert.Equal(35, m.camera.fov);
		Assert.False(m.challenge_butt[8].guiTexture.enabled);
	}

	[Fact]
	public void TheTrackViewStepsThroughTheTracksAndGoesBack() {
		menus m = Fresh.Scene("lrlr");
		Assert.Equal(12, m.menu_id); Assert.Equal(0, m.track_id);
		// There are four tracks, one dot each, and the laps label shows the default GameLaps of 1.
		Assert.Equal(4, m.dot_arr.Length); Assert.Equal("1", Label(m.track_butt[7]));
		Fresh.Press(m, "r");
		Assert.Equal(1, m.track_id); Assert.True(m.challenge_butt[8].guiTexture.enabled);
		Fresh.Press(m, "lr");
		// Track 1 is locked (tracks_unlock[1] is 4), so choosing it opens notice 15 and no level
		// loads.
		Assert.Equal(15, m.menu_id); Assert.Equal(-1, Application.levelAsked);
		Fresh.Press(m, "r");
		Assert.Equal(12, m.menu_id);
		Fresh.Press(m, "llr");
		Assert.Equal(11, m.menu_id); Assert.True(m.car_butt[1].guiTexture.enabled); Assert.False(m.track_butt[1].guiTexture.enabled);
		// Car 0 is chosen again, so GoBackCars hides the lock.
		Assert.False(m.challenge_butt[8].guiTexture.enabled);
	}

	[Fact]
	public void TheSetupCyclesItsValuesAndGoesBackToTheTracks() {
		menus m = Fresh.Scene("lrlr" + "llr");
		Assert.Equal(13, m.menu_id);
		Assert.Equal("1", Label(m.setup_butt[3])); Assert.Equal("0", Label(m.setup_butt[4]));
		Fresh.Press(m, "rrrrrrrrr");
		// Laps run from 1 to 10, and the next step wraps to 1.
		Assert.Equal(10, m.GameLaps); Assert.Equal("10", Label(m.setup_butt[3]));
		Fresh.Press(m, "r");
		Assert.Equal(1, m.GameLaps); Assert.Equal("1", Label(m.setup_butt[3]));
		Fresh.Press(m, "lrrr");
		Assert.Equal(3, m.SpeedP); Assert.Same(m.setup_speed[3], m.setup_butt[5].guiTexture.texture);
		Fresh.Press(m, "r");
		// SpeedP has four settings, 0 to 3, one for each setup_speed texture.
		Assert.Equal(0, m.SpeedP);
		Fresh.Press(m, "lrrr");
		// The label shows CarCount − 1, so four cars read "3".
		Assert.Equal(4, m.CarCount); Assert.Equal("3", Label(m.setup_butt[4]));
		Fresh.Press(m, "r");
		Assert.Equal(1, m.CarCount); Assert.Equal("0", Label(m.setup_butt[4]));
		Fresh.Press(m, "lrr");
		Assert.Equal(2, m.SpeedAI); Assert.Same(m.setup_speed[2], m.setup_butt[6].guiTexture.texture);
		Fresh.Press(m, "r");
		// SpeedAI wraps to 0 after 2.
		Assert.Equal(0, m.SpeedAI);
		// Round to the laps, set 3, and round on to back.
		Fresh.Press(m, "lll" + "rr" + "lllll" + "r");
		// Back returns to the track view with focus 3 and the laps label showing the value set in
		// the setup.
		Assert.Equal(12, m.menu_id); Assert.Equal(3, m.focus_index);
		Assert.Equal("3", Label(m.track_butt[7]));
		Assert.True(m.dot_arr[0].guiTexture.enabled);
	}

	[Fact]
	public void StartHandsTheRaceToTheRaceScene() {
		menus m = Fresh.Scene("lrlr" + "lr");
		Assert.Equal(2, Application.levelAsked); Assert.Equal(100, m.menu_id);
		Assert.Equal(new[] {0, 0, 1, 1, 0, 0, 0}, Handed());

		// From the setup, with car 1 and track 1 open.
		Fresh.Reset();
		// A value of 4 reaches both cars_unlock[1] (2) and tracks_unlock[1] (4).
		PlayerPrefs.SetInt("ChallengePassed", 4);
		m = Scene.Build();
		Fresh.Press(m, "lr" + "rlr" + "rllr" + "r" + "lr" + "lrr" + "lr" + "l" + "r");
		Assert.Equal(2, Application.levelAsked);
		// The presses pick car 1, track 1, two laps, three cars, SpeedP 1 and SpeedAI 1 on the way
		// through the car, track and setup pages.
		Assert.Equal(new[] {1, 1, 2, 3, 1, 1, 0}, Handed());
	}

	/// <summary>
	/// The -1 defaults tell an unstored key apart from a stored 0.
	/// </summary>
	static int[] Handed() {
		return new[] {PlayerPrefs.GetInt("car_id", -1), PlayerPrefs.GetInt("track_id", -1), PlayerPrefs.GetInt("GameLaps", -1),
			PlayerPrefs.GetInt("CarCount", -1), PlayerPrefs.GetInt("SpeedP", -1), PlayerPrefs.GetInt("SpeedAI", -1), PlayerPrefs.GetInt("Replay", -1)};
	}
}
