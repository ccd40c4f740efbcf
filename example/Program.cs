// Does the engine's part for the menu scene: builds it with blank art, wakes and starts its
// scripts, and runs one frame with a button held and one with it released for each `l` or `r`
// read from standard input. It prints what the menus show after each press, and ends when they
// load a level or quit, or with its input.
using System;
using System.Collections.Generic;
using UnityEngine;

menus m = Scene.Build();
int c;
while ((c = Console.Read()) >= 0) {
	if (c != 'l' && c != 'r') {continue;}
	Scene.Press(m, (char)c);
	Console.WriteLine(Scene.Shown(m));
	if (Application.levelAsked >= 0) {
		Console.WriteLine("LoadLevel " + Application.levelAsked);
		foreach (KeyValuePair<string, object> pref in PlayerPrefs.stored) {Console.WriteLine("  " + pref.Key + " = " + pref.Value);}
		return;
	}
	if (Application.quitAsked) {Console.WriteLine("Quit"); return;}
}

public static class Scene
{
	// The camera carries the scripts; every button is a game object of its own with a GUITexture,
	// or a GUIText for the labels.
	public static menus Build() {
		GameObject camera = new GameObject("Main Camera", typeof(Camera), typeof(ChallengeList), typeof(menus));
		menus m = (menus)camera.GetComponent(typeof(menus));
		m.challengelist = (ChallengeList)camera.GetComponent(typeof(ChallengeList));
		m.main_butt = Butts("main", 5);
		m.challenge_butt = Butts("challenge", 9);
		// The lock graphic challenge_butt[8] is shown in the car and track views too, and hidden
		// with them.
		m.car_butt = Butts("car", 6); m.car_butt[5] = m.challenge_butt[8];
		m.track_butt = Butts("track", 9, 7); m.track_butt[8] = m.challenge_butt[8];
		m.setup_butt = Butts("setup", 11, 3, 4);
		m.unlock_butt = Butts("unlock", 2);
		m.unlockcar_butt = Butts("unlockcar", 2);
		m.unlocktrk_butt = Butts("unlocktrk", 2);
		m.quit_butt = Butts("quit", 3);
		m.credits_butt = Butts("credits", 3);
		// The three option pages share the page tab (0) and back (1).
		m.options_buttA = Butts("optionsA", 11);
		m.options_buttB = Butts("optionsB", 6); m.options_buttB[0] = m.options_buttA[0]; m.options_buttB[1] = m.options_buttA[1];
		m.options_buttC = Butts("optionsC", 10); m.options_buttC[0] = m.options_buttA[0]; m.options_buttC[1] = m.options_buttA[1];
		m.gamepad_butt = Butts("gamepad", 8);
		m.gamepadset_butt = Butts("gamepadset", 1);
		m.tilt_butt = Butts("tilt", 3);
		m.Cars = new Transform[4];
		for (int i = 0; i < m.Cars.Length; i++) {m.Cars[i] = new GameObject("car" + i).transform;}
		m.dot_tex = Blank("dot", 2);
		m.option_menu = Blank("option page", 3);
		m.camera_menu = Blank("camera mode", 3);
		m.camera_tex = Blank("camera view", 3);
		m.check_tex = Blank("check", 2);
		m.setup_speed = Blank("speed", 4);
		m.menu_sound = (AudioSource)new GameObject("menu_sound", typeof(AudioSource)).GetComponent(typeof(AudioSource));
		m.neg_sound = (AudioSource)new GameObject("neg_sound", typeof(AudioSource)).GetComponent(typeof(AudioSource));
		m.stamp_sound = (AudioSource)new GameObject("stamp_sound", typeof(AudioSource)).GetComponent(typeof(AudioSource));
		m.menu_music = (AudioSource)new GameObject("menu_music", typeof(AudioSource)).GetComponent(typeof(AudioSource));
		m.challengelist.Awake();
		m.Start();
		return m;
	}

	static Transform[] Butts(string name, int count, params int[] labels) {
		Transform[] butts = new Transform[count];
		for (int i = 0; i < count; i++) {
			Type kind = Array.IndexOf(labels, i) >= 0 ? typeof(GUIText) : typeof(GUITexture);
			butts[i] = new GameObject(name + i, kind).transform;
		}
		return butts;
	}

	static Texture[] Blank(string name, int count) {
		Texture[] textures = new Texture[count];
		for (int i = 0; i < count; i++) {textures[i] = new Texture {name = name + i};}
		return textures;
	}

	public static void Frame(menus m) {
		Time.deltaTime = 1 / 60f; Time.time += Time.deltaTime;
		m.Update();
	}

	// One press: held for a frame, released for the next.
	public static void Press(menus m, char button) {
		XBikeEventReceiver.Left = button == 'l'; XBikeEventReceiver.Right = button == 'r';
		Frame(m);
		XBikeEventReceiver.Left = false; XBikeEventReceiver.Right = false;
		Frame(m);
	}

	public static string Shown(menus m) {
		return "menu_id " + m.menu_id + ", focus_index " + m.focus_index + ", ChallengeLevel " + m.ChallengeLevel
			+ ", car_id " + m.car_id + ", track_id " + m.track_id + ", GameLaps " + m.GameLaps + ", SpeedP " + m.SpeedP
			+ ", CarCount " + m.CarCount + ", SpeedAI " + m.SpeedAI + ", CameraMode " + m.CameraMode
			+ ", volume_sfx " + m.volume_sfx.ToString("0.00") + ", volume_music " + m.volume_music.ToString("0.00")
			+ ", IGM " + m.IGM + ", RPM " + m.RPM + ", lock " + (m.challenge_butt[8].guiTexture.enabled ? "shown" : "hidden");
	}
}
