/*
 * Opens the option pages from the main menu's third entry and checks the page tab, the camera
 * mode, the volume sliders and the two checks. It then checks that leaving saves them for the next
 * Start. Volumes and knob positions are compared to four places, because steps of 0.05 in float do
 * not land exactly.
 */
using UnityEngine;
using Xunit;

public class OptionsTests
{
	/// <summary>
	/// Uses the same formula as Start: the knob sits 0.26 left of the track's centre at volume 0
	/// and 0.26 right at volume 1, so a volume of 1.05 puts it 0.286 right.
	/// </summary>
	static float Knob(menus m, float volume) {return m.options_buttC[2].position.x - 0.26f + volume * 0.52f;}

	[Fact]
	public void ThePageTabStepsThroughTheThreePages() {
		menus m = Fresh.Scene("llr");
		Assert.Equal(31, m.menu_id); Assert.True(m.options_buttA[3].guiTexture.enabled);
		Fresh.Press(m, "r");
		Assert.Equal(32, m.menu_id); Assert.Same(m.option_menu[1], m.options_buttA[0].guiTexture.texture);
		Assert.True(m.options_buttB[2].guiTexture.enabled); Assert.False(m.options_buttA[3].guiTexture.enabled);
		Fresh.Press(m, "r");
		Assert.Equal(33, m.menu_id); Assert.Same(m.option_menu[2], m.options_buttA[0].guiTexture.texture);
		Fresh.Press(m, "r");
		// options_buttA[0] is the tab shared by all three pages, so it stays shown while page C's
		// knob is hidden.
		Assert.Equal(31, m.menu_id); Assert.Same(m.option_menu[0], m.options_buttA[0].guiTexture.texture);
		Assert.True(m.options_buttA[0].guiTexture.enabled); Assert.False(m.options_buttC[3].guiTexture.enabled);
	}

	[Fact]
	public void TheCameraModeStepsAndWraps() {
		menus m = Fresh.Scene("llr" + "rl" + "r");
		Assert.Equal(1, m.CameraMode);
		Assert.Same(m.camera_menu[1], m.options_buttB[2].guiTexture.texture); Assert.Same(m.camera_tex[1], m.options_buttB[5].guiTexture.texture);
		Fresh.Press(m, "rr");
		// There are three modes: from 1, two steps give 2 and then wrap to 0.
		Assert.Equal(0, m.CameraMode); Assert.Same(m.camera_tex[0], m.options_buttB[5].guiTexture.texture);
	}

	[Fact]
	public void TheSoundPageStepsTheVolumesAndTogglesTheChecks() {
		menus m = Fresh.Scene("llr" + "rrl" + "r");
		// One step from the starting volume of 1 gives 1.05, and the effect sources take the new
		// value.
		Assert.Equal(1.05f, m.volume_sfx, 4); Assert.Equal(Knob(m, 1.05f), m.options_buttC[3].position.x, 4);
		Assert.Equal(1.05f, m.stamp_sound.volume, 4);
		Fresh.Press(m, "r");
		// A further step from 1.05 goes to 0, and all three effect sources follow it.
		Assert.Equal(0, m.volume_sfx); Assert.Equal(Knob(m, 0), m.options_buttC[3].position.x, 4);
		Assert.Equal(new[] {0f, 0f, 0f}, new[] {m.menu_sound.volume, m.neg_sound.volume, m.stamp_sound.volume});
		Fresh.Press(m, "lrr");
		Assert.Equal(0, m.volume_music); Assert.Equal(0, m.menu_music.volume); Assert.Equal(Knob(m, 0), m.options_buttC[4].position.x, 4);
		Fresh.Press(m, "r");
		// From 0 a step goes up by 0.05 again, and menu_music follows.
		Assert.Equal(0.05f, m.volume_music, 4); Assert.Equal(0.05f, m.menu_music.volume, 4);
		Fresh.Press(m, "lr");
		Assert.Equal(1, m.IGM); Assert.Same(m.check_tex[1], m.options_buttC[5].guiTexture.texture);
		Fresh.Press(m, "r");
		Assert.Equal(0, m.IGM); Assert.Same(m.check_tex[0], m.options_buttC[5].guiTexture.texture);
		Fresh.Press(m, "lr");
		Assert.Equal(1, m.RPM); Assert.Same(m.check_tex[1], m.options_buttC[6].guiTexture.texture);
	}

	[Fact]
	public void BackSavesTheOptionsThatTheNextStartShowsAndUses() {
		menus m = Fresh.Scene();
		Transform car = m.mycar;
		Fresh.Press(m, "llr" + "rlr" + "llr" + "lr" + "lrr" + "ll" + "r" + "lr");
		Assert.False(car);
		// The back entry returns to the main menu with focus on the options entry, 2.
		Assert.Equal(0, m.menu_id); Assert.Equal(2, m.focus_index);
		Assert.True(m.mycar); Assert.True(m.main_butt[0].guiTexture.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("CameraMode")); Assert.Equal(1, PlayerPrefs.GetInt("RPM"));

		// Built again without Fresh.Reset, so Start reads what the back entry saved, as a next
		// start of the menus would.
		m = Scene.Build();
		Assert.Equal(new[] {1, 0, 1}, new[] {m.CameraMode, m.IGM, m.RPM});
		Assert.Equal(1.05f, m.volume_sfx, 4); Assert.Equal(0, m.volume_music);
		Assert.Same(m.camera_menu[1], m.options_buttB[2].guiTexture.texture); Assert.Same(m.camera_tex[1], m.options_buttB[5].guiTexture.texture);
		Assert.Same(m.check_tex[0], m.options_buttC[5].guiTexture.texture); Assert.Same(m.check_tex[1], m.options_buttC[6].guiTexture.texture);
		Assert.Equal(Knob(m, 1.05f), m.options_buttC[3].position.x, 4); Assert.Equal(Knob(m, 0), m.options_buttC[4].position.x, 4);
		Assert.Equal(1.05f, m.neg_sound.volume, 4); Assert.Equal(0, m.menu_music.volume);
	}
}
