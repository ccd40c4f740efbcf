/*
 * Drives the challenge list with button presses and checks four things: the dots, the lock
 * graphic, a refused start, and what a start hands on through PlayerPrefs. Each test begins from
 * Fresh.Scene, so nothing saved by an earlier test reaches it.
 */
using UnityEngine;
using Xunit;

public class ChallengeTests
{
	/// <summary>
	/// Reads the texture of dot i: dot_tex[1] marks the lit entry and dot_tex[0] the rest.
	/// </summary>
	static Texture Dot(menus m, int i) {return m.dot_arr[i].guiTexture.texture;}

	[Fact]
	public void TheListStepsThroughTheLevelsWithItsDotsAndLock() {
		menus m = Fresh.Scene("r");
		Assert.Equal(2, m.menu_id); Assert.Equal(0, m.ChallengeLevel);
		Assert.Equal(30, m.dot_arr.Length);
		Assert.Same(m.dot_tex[1], Dot(m, 0)); Assert.Same(m.dot_tex[0], Dot(m, 1));
		// Level 0 is open: the lock shows only when ChallengeLevel > ChallengePassed, and 0 > 0 is
		// false.
		Assert.False(m.challenge_butt[8].guiTexture.enabled);
		Fresh.Press(m, "r");
		Assert.Equal(1, m.ChallengeLevel);
		Assert.Same(m.dot_tex[0], Dot(m, 0)); Assert.Same(m.dot_tex[1], Dot(m, 1));
		// Level 1 is locked while ChallengePassed is 0, since 1 > 0.
		Assert.True(m.challenge_butt[8].guiTexture.enabled);
		Fresh.Press(m, new string('r', 28));
		Assert.Equal(29, m.ChallengeLevel);
		// Stepping past level 29 wraps to 0, as CircleIndex(30, 30) gives 0.
		Fresh.Press(m, "r");
		Assert.Equal(0, m.ChallengeLevel); Assert.Same(m.dot_tex[1], Dot(m, 0));
	}

	[Fact]
	public void StartOnALockedLevelIsRefused() {
		menus m = Fresh.Scene("rrlr");
		Assert.True(m.neg_sound.isPlaying);
		Assert.Equal(2, m.menu_id);
		Assert.Equal(-1, Application.levelAsked);
		// The -1 default shows that no game_type was stored, so SetLevel never ran.
		Assert.Equal(-1, PlayerPrefs.GetInt("game_type", -1));
	}

	[Fact]
	public void BackDestroysTheDotsAndSpawnsTheCar() {
		menus m = Fresh.Scene();
		Transform car = m.mycar;
		Fresh.Press(m, "r");
		// The car spawned by Start tests false once GoChallenge has destroyed it.
		Assert.False(car);
		Transform[] dots = m.dot_arr;
		Fresh.Press(m, "llr");
		Assert.Equal(0, m.menu_id); Assert.Equal(0, m.focus_index);
		Assert.All(dots, dot => Assert.False(dot));
		Assert.True(m.mycar);
		Assert.True(m.main_butt[0].guiTexture.enabled); Assert.False(m.challenge_butt[1].guiTexture.enabled);
	}

	[Fact]
	public void StartHandsTheLevelToTheRaceScene() {
		menus m = Fresh.Scene("rlr");
		Assert.Equal(2, Application.levelAsked); Assert.Equal(100, m.menu_id);
		Assert.Equal(new[] {0, 0, 1, 110, 1, 0}, new[] {PlayerPrefs.GetInt("game_type"), PlayerPrefs.GetInt("track_id"),
			PlayerPrefs.GetInt("GameLaps"), PlayerPrefs.GetInt("attack_time"), PlayerPrefs.GetInt("CarCount"), PlayerPrefs.GetInt("car_id0")});
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("car_speed0"));
		Assert.Equal(new[] {0, 0, 0}, new[] {PlayerPrefs.GetInt("Replay", -1), PlayerPrefs.GetInt("ChallengeLevel", -1), PlayerPrefs.GetInt("ChallengePassed", -1)});
		// Level 0 has one car, so SetLevel stores no slot-1 keys.
		Assert.Equal(-1, PlayerPrefs.GetInt("car_id1", -1));

		// Level 1 is open once the race scene has saved ChallengePassed 1.
		Fresh.Reset();
		// Set after Reset and before Build, so that Start reads ChallengePassed 1 and level 1 is
		// open (1 > 1 is false).
		PlayerPrefs.SetInt("ChallengePassed", 1);
		m = Scene.Build();
		Fresh.Press(m, "rrlr");
		Assert.Equal(2, Application.levelAsked);
		// Level 1 is a two-car race, and car_grid is 3 × (j − CarCount + 1): slot 0 gets −3 and
		// slot 1 gets 0.
		Assert.Equal(new[] {1, 2, 0, 1, -3, 0}, new[] {PlayerPrefs.GetInt("game_type"), PlayerPrefs.GetInt("CarCount"),
			PlayerPrefs.GetInt("car_id0"), PlayerPrefs.GetInt("car_id1"), PlayerPrefs.GetInt("car_grid0"), PlayerPrefs.GetInt("car_grid1")});
		Assert.Equal(0.6f, PlayerPrefs.GetFloat("car_speed1"));
		Assert.Equal(1, PlayerPrefs.GetInt("ChallengeLevel"));
	}
}
