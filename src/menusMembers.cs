using UnityEngine;

// The rest of the menu scene's script: what DpadControl reads and calls. The engine calls Start
// once and Update each frame.
public partial class menus : MonoBehaviour
{
	// Button groups, each shown or hidden whole by ShowButts.
	public Transform[] main_butt;
	public Transform[] challenge_butt;
	public Transform[] car_butt;
	public Transform[] track_butt;
	public Transform[] setup_butt;
	public Transform[] unlock_butt;
	public Transform[] unlockcar_butt;
	public Transform[] unlocktrk_butt;
	public Transform[] quit_butt;
	public Transform[] credits_butt;
	public Transform[] options_buttA;
	public Transform[] options_buttB;
	public Transform[] options_buttC;
	public Transform[] gamepad_butt;
	public Transform[] gamepadset_butt;
	public Transform[] tilt_butt;
	// The selection dots of the list shown, one per level, car or track.
	public Transform[] dot_arr;
	public Transform mycar;
	public Transform[] Cars;
	public Texture[] dot_tex;
	public Texture[] option_menu;
	public Texture[] camera_menu;
	public Texture[] camera_tex;
	public Texture[] check_tex;
	public Texture[] setup_speed;
	public AudioSource menu_sound;
	public AudioSource neg_sound;
	public AudioSource stamp_sound;
	public AudioSource menu_music;
	public ChallengeList challengelist;
	// A car or a track opens once ChallengePassed reaches the first challenge in ChallengeList
	// where it is the player's car of a one-car level, or the track.
	public int[] cars_unlock = {0, 2, 8, 16};
	public int[] tracks_unlock = {0, 4, 12, 22};
	public int menu_id;
	public int focus_index;
	public bool dpad_pressed;
	public int ChallengeLevel;
	public int ChallengePassed;
	public int car_id;
	public int track_id;
	public int GameLaps = 1;
	public int CarCount = 1;
	public int SpeedP;
	public int SpeedAI;
	public int CameraMode;
	public float volume_sfx = 1;
	public float volume_music = 1;
	public int IGM;
	public int RPM;
	public int Control_index;
	public float Control_tiltSen;

	public virtual void Start() {
		// The challenge start saves these, and the race scene raises ChallengePassed: the levels
		// open so far are known again here.
		ChallengeLevel = PlayerPrefs.GetInt("ChallengeLevel",0);
		ChallengePassed = PlayerPrefs.GetInt("ChallengePassed",0);
		// The options as the option pages last saved them, shown and used as the pages do.
		CameraMode = PlayerPrefs.GetInt("CameraMode",CameraMode);
		volume_sfx = PlayerPrefs.GetFloat("volume_sfx",volume_sfx);
		volume_music = PlayerPrefs.GetFloat("volume_music",volume_music);
		IGM = PlayerPrefs.GetInt("IGM",IGM);
		RPM = PlayerPrefs.GetInt("RPM",RPM);
		menu_sound.volume = volume_sfx; neg_sound.volume = volume_sfx; stamp_sound.volume = volume_sfx;
		menu_music.volume = volume_music;
		((GUITexture)options_buttB[2].GetComponent(typeof(GUITexture))).texture = camera_menu[CameraMode];
		((GUITexture)options_buttB[5].GetComponent(typeof(GUITexture))).texture = camera_tex[CameraMode];
		((GUITexture)options_buttC[5].GetComponent(typeof(GUITexture))).texture = check_tex[IGM];
		((GUITexture)options_buttC[6].GetComponent(typeof(GUITexture))).texture = check_tex[RPM];
		Vector3 knob = options_buttC[3].position;
		knob.x = options_buttC[2].position.x - 0.26f + volume_sfx * 0.52f; options_buttC[3].position = knob;
		knob = options_buttC[4].position;
		knob.x = options_buttC[2].position.x - 0.26f + volume_music * 0.52f; options_buttC[4].position = knob;
		// The setup menu opens on these without setting them.
		((GUIText)setup_butt[3].GetComponent(typeof(GUIText))).text = GameLaps.ToString();
		((GUIText)setup_butt[4].GetComponent(typeof(GUIText))).text = (CarCount - 1).ToString();
		((GUITexture)setup_butt[5].GetComponent(typeof(GUITexture))).texture = setup_speed[SpeedP];
		((GUITexture)setup_butt[6].GetComponent(typeof(GUITexture))).texture = setup_speed[SpeedAI];
		// Only the main menu is shown at first.
		ShowButts(challenge_butt,false); ShowButts(car_butt,false); ShowButts(track_butt,false);
		ShowButts(setup_butt,false); ShowButts(unlock_butt,false); ShowButts(unlockcar_butt,false);
		ShowButts(unlocktrk_butt,false); ShowButts(quit_butt,false); ShowButts(credits_butt,false);
		ShowButts(options_buttA,false); ShowButts(options_buttB,false); ShowButts(options_buttC,false);
		ShowButts(gamepad_butt,false); ShowButts(gamepadset_butt,false); ShowButts(tilt_butt,false);
		ShowButts(main_butt,true);
		InstanCar(car_id);
	}

	public virtual void Update() {
		DpadControl();
		// DpadControl puts the credits at y = -0.8, below the screen: they rise while shown.
		if (menu_id == 5) {Vector3 position = credits_butt[1].position; position.y = position.y + 0.1f * Time.deltaTime; credits_butt[1].position = position;}
	}

	public virtual void ShowButts(Transform[] butts, bool show) {
		for (int i=0; i<butts.Length; i++) {
			if (butts[i].guiTexture) {butts[i].guiTexture.enabled = show;}
			if (butts[i].GetComponent(typeof(GUIText))) {((GUIText)butts[i].GetComponent(typeof(GUIText))).enabled = show;}
		}
	}

	public virtual int CircleIndex(int i, int n) {
		return ((i % n) + n) % n;
	}

	public virtual void InstanCar(int id) {
		mycar = (Transform)Instantiate(Cars[id]);
	}

	// One dot per entry of the list shown, the chosen one lit; leaving the list destroys them.
	public virtual void MakeDots(int count, int lit) {
		dot_arr = new Transform[count];
		for (int i=0; i<count; i++) {
			dot_arr[i] = new GameObject("dot", typeof(GUITexture)).transform;
			dot_arr[i].position = new Vector3(0.5f + (i - count * 0.5f) * 0.025f, 0.2f, 1);
			dot_arr[i].localScale = new Vector3(0.02f,0.03f,1);
			((GUITexture)dot_arr[i].GetComponent(typeof(GUITexture))).texture = dot_tex[0];
		}
		((GUITexture)dot_arr[lit].GetComponent(typeof(GUITexture))).texture = dot_tex[1];
	}

	public virtual void GoChallenge() {
		ShowButts(main_butt,false);
		// The list hides the car model; its back entry spawns it again.
		Destroy(mycar.gameObject);
		ShowButts(challenge_butt,true);
		MakeDots(challengelist.levels.Length, ChallengeLevel);
		((GUITexture)challenge_butt[8].GetComponent(typeof(GUITexture))).enabled = ChallengeLevel > ChallengePassed;
		menu_id = 2;
	}

	public virtual void ChallengeRight() {
		((GUITexture)dot_arr[ChallengeLevel].GetComponent(typeof(GUITexture))).texture = dot_tex[0];
		ChallengeLevel = CircleIndex(ChallengeLevel + 1, challengelist.levels.Length);
		((GUITexture)dot_arr[ChallengeLevel].GetComponent(typeof(GUITexture))).texture = dot_tex[1];
		((GUITexture)challenge_butt[8].GetComponent(typeof(GUITexture))).enabled = ChallengeLevel > ChallengePassed;
	}

	// Hands the level to the race scene under the names of Challenge's fields, with one car_idN,
	// car_speedN and car_gridN for each slot N that the level uses.
	public virtual void SetLevel(Challenge level) {
		PlayerPrefs.SetInt("game_type",level.game_type);
		PlayerPrefs.SetInt("track_id",level.track_id);
		PlayerPrefs.SetInt("GameLaps",level.GameLaps);
		PlayerPrefs.SetInt("attack_time",level.attack_time);
		PlayerPrefs.SetInt("CarCount",level.CarCount);
		for (int i=0; i<level.CarCount; i++) {
			PlayerPrefs.SetInt("car_id" + i,level.car_id[i]);
			PlayerPrefs.SetFloat("car_speed" + i,level.car_speed[i]);
			PlayerPrefs.SetInt("car_grid" + i,level.car_grid[i]);
		}
	}

	public virtual void GoSingleRace() {
		ShowButts(main_butt,false); ShowButts(car_butt,true);
		MakeDots(Cars.Length, car_id);
		((GUITexture)challenge_butt[8].GetComponent(typeof(GUITexture))).enabled = cars_unlock[car_id] > ChallengePassed;
		// The camera turns to the car; the back entry restores the main menu's view.
		transform.localEulerAngles = new Vector3(8.0f,0.0f,0.0f); transform.camera.fov = 25;
		menu_id = 11;
	}

	public virtual void GoTracks() {
		for (int i=0; i<dot_arr.Length; i++) {Destroy(dot_arr[i].gameObject);}
		ShowButts(car_butt,false); ShowButts(track_butt,true);
		MakeDots(tracks_unlock.Length, track_id);
		((GUIText)track_butt[7].GetComponent(typeof(GUIText))).text = GameLaps.ToString();
		((GUITexture)challenge_butt[8].GetComponent(typeof(GUITexture))).enabled = tracks_unlock[track_id] > ChallengePassed;
		menu_id = 12;
	}

	public virtual void TracksRight() {
		((GUITexture)dot_arr[track_id].GetComponent(typeof(GUITexture))).texture = dot_tex[0];
		track_id = CircleIndex(track_id + 1, tracks_unlock.Length);
		((GUITexture)dot_arr[track_id].GetComponent(typeof(GUITexture))).texture = dot_tex[1];
		((GUITexture)challenge_butt[8].GetComponent(typeof(GUITexture))).enabled = tracks_unlock[track_id] > ChallengePassed;
	}

	public virtual void GoBackCars() {
		for (int i=0; i<dot_arr.Length; i++) {Destroy(dot_arr[i].gameObject);}
		ShowButts(track_butt,false); ShowButts(car_butt,true);
		MakeDots(Cars.Length, car_id);
		((GUITexture)challenge_butt[8].GetComponent(typeof(GUITexture))).enabled = cars_unlock[car_id] > ChallengePassed;
		menu_id = 11;
	}

	// Hands the race set up in the menus to the race scene, as the challenge start does.
	public virtual void GoStartSingle() {
		PlayerPrefs.SetInt("car_id",car_id);
		PlayerPrefs.SetInt("track_id",track_id);
		PlayerPrefs.SetInt("GameLaps",GameLaps);
		PlayerPrefs.SetInt("CarCount",CarCount);
		PlayerPrefs.SetInt("SpeedP",SpeedP);
		PlayerPrefs.SetInt("SpeedAI",SpeedAI);
		PlayerPrefs.SetInt("Replay",0);
		Application.LoadLevel(2); menu_id = 100;
	}

	public virtual void GoOptions() {
		ShowButts(main_butt,false);
		// The option pages hide the car model; their back entries spawn it again.
		Destroy(mycar.gameObject);
		ShowButts(options_buttA,true);
		menu_id = 31;
	}

	// Where the race scene and the next start of the menus read them.
	public virtual void SaveOptions() {
		PlayerPrefs.SetInt("CameraMode",CameraMode);
		PlayerPrefs.SetFloat("volume_sfx",volume_sfx);
		PlayerPrefs.SetFloat("volume_music",volume_music);
		PlayerPrefs.SetInt("IGM",IGM);
		PlayerPrefs.SetInt("RPM",RPM);
	}

	// Called on the way from the gamepad page (34) into bind mode (35); nothing here opens the
	// gamepad page or handles bind mode, so there is nothing for it to set up.
	public virtual void GetInit() {
	}
}
