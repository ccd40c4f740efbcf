/*
 * Builds a fixed table of thirty challenge levels when the component wakes. Each level is a
 * Challenge that sets a game type, a track, a lap count and up to four cars with their ids, speed
 * factors and grid offsets. Awake first gives every level the same four-slot default arrays. It
 * then overwrites, level by level, only the fields that level needs, so any slot at or beyond a
 * level's CarCount keeps its default. Other code should read levels only after this component's
 * Awake has run, and Main does nothing.
 */
using UnityEngine;
using System;

[Serializable]
public class ChallengeList : MonoBehaviour
{
	/// <summary>
	/// Holds entries 0 to 29 after Awake. Awake assigns a new array here, so any entries set on
	/// this field in the Inspector or by serialization are replaced at startup.
	/// </summary>
	public Challenge[] levels;
	/// <summary>
	/// Not assigned or sized anywhere in this class, so its length and contents come from wherever
	/// else the field is set. Nothing here ties its length to the thirty entries of levels.
	/// </summary>
	public bool[] levels_lock;
	/// <summary>
	/// Like levels_lock, this is left untouched by this class, and no code here keeps it the same
	/// length as levels.
	/// </summary>
	public bool[] levels_pass;

	/// <summary>
	/// Unity calls this once when the component loads, and at scene load that happens before any
	/// Start call. Start methods elsewhere therefore see the filled table. The work runs in two
	/// passes: the loop gives each level default arrays, then the per-level blocks override them.
	/// The literal 30 and the indices 0 to 29 below must stay in step, so adding a level means
	/// growing the array and writing a new block.
	/// </summary>
	public virtual void Awake ()
	{
		int i = 0;

		// Create array with 30 levels.
		levels = new Challenge[30];

		// And for each.
		for (i = 0; i < levels.Length; i++) {
			// Create object, and fill arrays with 4 elements.
			levels [i] = new Challenge ();
			// car_id is left zero-filled, as new int arrays are, so every slot a level does not
			// set names car 0.
			levels [i].car_id = new int[4];
			levels [i].car_speed = new float[4];
			// Each slot starts with a speed factor of 1. The levels below lower only the slots
			// they use, so unused slots stay at 1.
			levels [i].car_speed [0] = 1;
			levels [i].car_speed [1] = 1;
			levels [i].car_speed [2] = 1;
			levels [i].car_speed [3] = 1;
			levels [i].car_grid = new int[4];
			// Grid offsets start at 0, 4, 8 and 12 and stay that way for slots past CarCount. For
			// example, level 1 has CarCount 2, so its slots 2 and 3 keep car_id 0, speed 1 and
			// grid 8 and 12.
			levels [i].car_grid [0] = 0;
			levels [i].car_grid [1] = 4;
			levels [i].car_grid [2] = 8;
			levels [i].car_grid [3] = 12;
		}

		// Easy 1 track
		levels [0].game_type = 0;
		// Every track level (game_type 0) sets CarCount to 1 and a literal attack_time. Race
		// levels (game_type 1) never set attack_time here, so it keeps whatever value Challenge
		// gives it.
		levels [0].track_id = 0;
		levels [0].GameLaps = 1;
		levels [0].attack_time = 110;
		levels [0].CarCount = 1;
		levels [0].car_id [0] = 0;
		levels [0].car_speed [0] = 0.7f;
		levels [0].car_grid [0] = 0;

		// Easy 1 race
		levels [1].game_type = 1;
		// Race grid offsets rise by 3 and end at 0 in the last used slot. With CarCount 2, the
		// offsets are -3 for slot 0 and 0 for slot 1.
		levels [1].track_id = 0;
		levels [1].GameLaps = 1;
		levels [1].CarCount = 2;
		levels [1].car_id [0] = 0;
		levels [1].car_id [1] = 1;
		levels [1].car_speed [0] = 0.7f;
		levels [1].car_speed [1] = 0.6f;
		levels [1].car_grid [0] = -3;
		levels [1].car_grid [1] = 0;

		// Easy 2 track
		levels [2].game_type = 0;
		levels [2].track_id = 0;
		levels [2].GameLaps = 2;
		levels [2].attack_time = 210;
		levels [2].CarCount = 1;
		levels [2].car_id [0] = 1;
		levels [2].car_speed [0] = 0.75f;
		levels [2].car_grid [0] = 0;

		// Easy 2 race
		levels [3].game_type = 1;
		levels [3].track_id = 0;
		levels [3].GameLaps = 2;
		levels [3].CarCount = 2;
		levels [3].car_id [0] = 1;
		levels [3].car_id [1] = 0;
		levels [3].car_speed [0] = 0.75f;
		levels [3].car_speed [1] = 0.65f;
		levels [3].car_grid [0] = -3;
		levels [3].car_grid [1] = 0;

		// Normal 1 track
		levels [4].game_type = 0;
		levels [4].track_id = 1;
		levels [4].GameLaps = 2;
		levels [4].attack_time = 215;
		levels [4].CarCount = 1;
		levels [4].car_id [0] = 0;
		levels [4].car_speed [0] = 0.8f;
		levels [4].car_grid [0] = 0;

		// Normal 1 race
		levels [5].game_type = 1;
		levels [5].track_id = 1;
		levels [5].GameLaps = 3;
		// Three cars give offsets -6, -3 and 0, which is -3 × (CarCount − 1 − slot). Slot 3 is
		// unused and keeps id 0, speed 1 and grid 12.
		levels [5].CarCount = 3;
		levels [5].car_id [0] = 0;
		levels [5].car_id [1] = 1;
		levels [5].car_id [2] = 2;
		levels [5].car_speed [0] = 0.8f;
		levels [5].car_speed [1] = 0.7f;
		levels [5].car_speed [2] = 0.7f;
		levels [5].car_grid [0] = -6;
		levels [5].car_grid [1] = -3;
		levels [5].car_grid [2] = 0;

		// Normal 2 track
		levels [6].game_type = 0;
		levels [6].track_id = 1;
		levels [6].GameLaps = 2;
		levels [6].attack_time = 217;
		levels [6].CarCount = 1;
		levels [6].car_id [0] = 1;
		levels [6].car_speed [0] = 0.85f;
		levels [6].car_grid [0] = 0;

		// Normal 2 race
		levels [7].game_type = 1;
		levels [7].track_id = 1;
		levels [7].GameLaps = 3;
		levels [7].CarCount = 3;
		levels [7].car_id [0] = 1;
		levels [7].car_id [1] = 2;
		levels [7].car_id [2] = 0;
		levels [7].car_speed [0] = 0.85f;
		levels [7].car_speed [1] = 0.75f;
		levels [7].car_speed [2] = 0.75f;
		levels [7].car_grid [0] = -6;
		levels [7].car_grid [1] = -3;
		levels [7].car_grid [2] = 0;

		// Hard 1 track
		levels [8].game_type = 0;
		levels [8].track_id = 0;
		levels [8].GameLaps = 3;
		levels [8].attack_time = 280;
		levels [8].CarCount = 1;
		levels [8].car_id [0] = 2;
		// Track levels set only slot 0. The car id there changes from level to level (0, 1, 2 or
		// 3), so the car is not fixed by game type.
		levels [8].car_speed [0] = 0.85f;
		levels [8].car_grid [0] = 0;

		// Hard 1 race
		levels [9].game_type = 1;
		levels [9].track_id = 0;
		levels [9].GameLaps = 4;
		levels [9].CarCount = 3;
		levels [9].car_id [0] = 2;
		levels [9].car_id [1] = 1;
		levels [9].car_id [2] = 0;
		levels [9].car_speed [0] = 0.85f;
		levels [9].car_speed [1] = 0.78f;
		levels [9].car_speed [2] = 0.78f;
		levels [9].car_grid [0] = -6;
		levels [9].car_grid [1] = -3;
		levels [9].car_grid [2] = 0;

		// Hard 2 track
		levels [10].game_type = 0;
		levels [10].track_id = 1;
		levels [10].GameLaps = 3;
		levels [10].attack_time = 305;
		levels [10].CarCount = 1;
		levels [10].car_id [0] = 2;
		levels [10].car_speed [0] = 0.85f;
		levels [10].car_grid [0] = 0;

		// Hard 2 race
		levels [11].game_type = 1;
		levels [11].track_id = 1;
		levels [11].GameLaps = 4;
		levels [11].CarCount = 3;
		levels [11].car_id [0] = 2;
		levels [11].car_id [1] = 1;
		levels [11].car_id [2] = 0;
		levels [11].car_speed [0] = 0.85f;
		// In every race level, slot 0 gets the highest speed factor and the other used slots share
		// a lower one. Here that is 0.85 against 0.8.
		levels [11].car_speed [1] = 0.8f;
		levels [11].car_speed [2] = 0.8f;
		levels [11].car_grid [0] = -6;
		levels [11].car_grid [1] = -3;
		levels [11].car_grid [2] = 0;

		// Cal 1 track
		levels [12].game_type = 0;
		levels [12].track_id = 2;
		levels [12].GameLaps = 3;
		levels [12].attack_time = 280;
		levels [12].CarCount = 1;
		levels [12].car_id [0] = 1;
		levels [12].car_speed [0] = 0.9f;
		levels [12].car_grid [0] = 0;

		// Cal 1 race
		levels [13].game_type = 1;
		levels [13].track_id = 2;
		levels [13].GameLaps = 4;
		// From index 13 onward, every race fills all four slots. Their offsets are -9, -6, -3 and
		// 0, so the loop defaults no longer reach any race slot.
		levels [13].CarCount = 4;
		levels [13].car_id [0] = 1;
		levels [13].car_id [1] = 3;
		levels [13].car_id [2] = 2;
		levels [13].car_id [3] = 0;
		levels [13].car_speed [0] = 0.9f;
		levels [13].car_speed [1] = 0.85f;
		levels [13].car_speed [2] = 0.85f;
		levels [13].car_speed [3] = 0.85f;
		levels [13].car_grid [0] = -9;
		levels [13].car_grid [1] = -6;
		levels [13].car_grid [2] = -3;
		levels [13].car_grid [3] = 0;

		// Cal 2 race
		levels [14].game_type = 1;
		// Before this index, even indices are track levels and odd ones are races. Index 14 breaks
		// that pattern, and so do 24, 26 and 28, which are even but are races. Code that picks the
		// game type from index parity would misread them, so read game_type instead.
		levels [14].track_id = 2;
		levels [14].GameLaps = 5;
		levels [14].CarCount = 4;
		levels [14].car_id [0] = 0;
		levels [14].car_id [1] = 3;
		levels [14].car_id [2] = 2;
		levels [14].car_id [3] = 1;
		levels [14].car_speed [0] = 0.9f;
		levels [14].car_speed [1] = 0.85f;
		levels [14].car_speed [2] = 0.85f;
		levels [14].car_speed [3] = 0.85f;
		levels [14].car_grid [0] = -9;
		levels [14].car_grid [1] = -6;
		levels [14].car_grid [2] = -3;
		levels [14].car_grid [3] = 0;

		// Cal 3 race
		levels [15].game_type = 1;
		levels [15].track_id = 2;
		levels [15].GameLaps = 5;
		levels [15].CarCount = 4;
		levels [15].car_id [0] = 2;
		levels [15].car_id [1] = 3;
		levels [15].car_id [2] = 1;
		levels [15].car_id [3] = 0;
		levels [15].car_speed [0] = 0.9f;
		levels [15].car_speed [1] = 0.85f;
		levels [15].car_speed [2] = 0.85f;
		levels [15].car_speed [3] = 0.85f;
		levels [15].car_grid [0] = -9;
		levels [15].car_grid [1] = -6;
		levels [15].car_grid [2] = -3;
		levels [15].car_grid [3] = 0;

		// Ceo 1 track
		levels [16].game_type = 0;
		levels [16].track_id = 0;
		levels [16].GameLaps = 4;
		// Each attack_time is a literal chosen per level and is not computed from GameLaps or
		// track_id. Changing the lap count here leaves the time limit as it is.
		levels [16].attack_time = 360;
		levels [16].CarCount = 1;
		levels [16].car_id [0] = 3;
		levels [16].car_speed [0] = 0.95f;
		levels [16].car_grid [0] = 0;

		// Ceo 1 race
		levels [17].game_type = 1;
		levels [17].track_id = 0;
		levels [17].GameLaps = 6;
		levels [17].CarCount = 4;
		levels [17].car_id [0] = 3;
		levels [17].car_id [1] = 1;
		levels [17].car_id [2] = 2;
		levels [17].car_id [3] = 0;
		levels [17].car_speed [0] = 0.95f;
		levels [17].car_speed [1] = 0.9f;
		levels [17].car_speed [2] = 0.9f;
		levels [17].car_speed [3] = 0.9f;
		levels [17].car_grid [0] = -9;
		levels [17].car_grid [1] = -6;
		levels [17].car_grid [2] = -3;
		levels [17].car_grid [3] = 0;

		// Ceo 2 track
		levels [18].game_type = 0;
		levels [18].track_id = 1;
		levels [18].GameLaps = 4;
		levels [18].attack_time = 400;
		levels [18].CarCount = 1;
		levels [18].car_id [0] = 3;
		levels [18].car_speed [0] = 0.95f;
		levels [18].car_grid [0] = 0;

		// Ceo 2 race
		levels [19].game_type = 1;
		levels [19].track_id = 1;
		levels [19].GameLaps = 6;
		levels [19].CarCount = 4;
		levels [19].car_id [0] = 3;
		levels [19].car_id [1] = 1;
		levels [19].car_id [2] = 2;
		levels [19].car_id [3] = 0;
		levels [19].car_speed [0] = 0.95f;
		levels [19].car_speed [1] = 0.9f;
		levels [19].car_speed [2] = 0.9f;
		levels [19].car_speed [3] = 0.9f;
		levels [19].car_grid [0] = -9;
		levels [19].car_grid [1] = -6;
		levels [19].car_grid [2] = -3;
		levels [19].car_grid [3] = 0;

		// Ceo 3 track
		levels [20].game_type = 0;
		levels [20].track_id = 2;
		levels [20].GameLaps = 4;
		levels [20].attack_time = 360;
		levels [20].CarCount = 1;
		levels [20].car_id [0] = 3;
		levels [20].car_speed [0] = 0.95f;
		levels [20].car_grid [0] = 0;

		// Ceo 3 race
		levels [21].game_type = 1;
		levels [21].track_id = 2;
		levels [21].GameLaps = 6;
		levels [21].CarCount = 4;
		levels [21].car_id [0] = 3;
		levels [21].car_id [1] = 1;
		levels [21].car_id [2] = 2;
		levels [21].car_id [3] = 0;
		levels [21].car_speed [0] = 0.95f;
		levels [21].car_speed [1] = 0.9f;
		levels [21].car_speed [2] = 0.9f;
		levels [21].car_speed [3] = 0.9f;
		levels [21].car_grid [0] = -9;
		levels [21].car_grid [1] = -6;
		levels [21].car_grid [2] = -3;
		levels [21].car_grid [3] = 0;

		// Master 1 track
		levels [22].game_type = 0;
		// Track 3 first appears at this index. Track ids across the table are 0 to 3, and each
		// level picks one directly, with no check that the id exists.
		levels [22].track_id = 3;
		levels [22].GameLaps = 5;
		levels [22].attack_time = 482;
		levels [22].CarCount = 1;
		levels [22].car_id [0] = 1;
		levels [22].car_speed [0] = 1.0f;
		levels [22].car_grid [0] = 0;

		// Master 1 race
		levels [23].game_type = 1;
		levels [23].track_id = 3;
		// From here, race lap counts climb through 7, 8, 10 and 12. No code caps or scales them,
		// so the values are used as written.
		levels [23].GameLaps = 7;
		levels [23].CarCount = 4;
		levels [23].car_id [0] = 0;
		levels [23].car_id [1] = 1;
		levels [23].car_id [2] = 2;
		levels [23].car_id [3] = 3;
		levels [23].car_speed [0] = 1.0f;
		levels [23].car_speed [1] = 0.95f;
		levels [23].car_speed [2] = 0.95f;
		levels [23].car_speed [3] = 0.95f;
		levels [23].car_grid [0] = -9;
		levels [23].car_grid [1] = -6;
		levels [23].car_grid [2] = -3;
		levels [23].car_grid [3] = 0;

		// Master 2 race
		levels [24].game_type = 1;
		levels [24].track_id = 3;
		levels [24].GameLaps = 7;
		levels [24].CarCount = 4;
		levels [24].car_id [0] = 2;
		levels [24].car_id [1] = 3;
		levels [24].car_id [2] = 0;
		levels [24].car_id [3] = 1;
		levels [24].car_speed [0] = 1.0f;
		levels [24].car_speed [1] = 0.95f;
		levels [24].car_speed [2] = 0.95f;
		levels [24].car_speed [3] = 0.95f;
		levels [24].car_grid [0] = -9;
		levels [24].car_grid [1] = -6;
		levels [24].car_grid [2] = -3;
		levels [24].car_grid [3] = 0;

		// Master 3 race
		levels [25].game_type = 1;
		levels [25].track_id = 0;
		levels [25].GameLaps = 8;
		levels [25].CarCount = 4;
		levels [25].car_id [0] = 3;
		levels [25].car_id [1] = 2;
		levels [25].car_id [2] = 1;
		levels [25].car_id [3] = 0;
		levels [25].car_speed [0] = 1.0f;
		levels [25].car_speed [1] = 0.95f;
		levels [25].car_speed [2] = 0.95f;
		levels [25].car_speed [3] = 0.95f;
		levels [25].car_grid [0] = -9;
		levels [25].car_grid [1] = -6;
		levels [25].car_grid [2] = -3;
		levels [25].car_grid [3] = 0;

		// Master 4 race
		levels [26].game_type = 1;
		levels [26].track_id = 1;
		levels [26].GameLaps = 8;
		levels [26].CarCount = 4;
		levels [26].car_id [0] = 0;
		levels [26].car_id [1] = 1;
		levels [26].car_id [2] = 2;
		levels [26].car_id [3] = 3;
		levels [26].car_speed [0] = 1.0f;
		levels [26].car_speed [1] = 0.95f;
		levels [26].car_speed [2] = 0.95f;
		levels [26].car_speed [3] = 0.95f;
		levels [26].car_grid [0] = -9;
		levels [26].car_grid [1] = -6;
		levels [26].car_grid [2] = -3;
		levels [26].car_grid [3] = 0;

		// Master 5 race
		levels [27].game_type = 1;
		levels [27].track_id = 2;
		// Ten laps, set as a literal, like every other lap count in this table.
		levels [27].GameLaps = 10;
		levels [27].CarCount = 4;
		levels [27].car_id [0] = 1;
		levels [27].car_id [1] = 2;
		levels [27].car_id [2] = 3;
		levels [27].car_id [3] = 0;
		levels [27].car_speed [0] = 1.0f;
		levels [27].car_speed [1] = 0.95f;
		levels [27].car_speed [2] = 0.95f;
		levels [27].car_speed [3] = 0.95f;
		levels [27].car_grid [0] = -9;
		levels [27].car_grid [1] = -6;
		levels [27].car_grid [2] = -3;
		levels [27].car_grid [3] = 0;

		// Master 6 race
		levels [28].game_type = 1;
		levels [28].track_id = 3;
		levels [28].GameLaps = 10;
		levels [28].CarCount = 4;
		levels [28].car_id [0] = 3;
		levels [28].car_id [1] = 0;
		levels [28].car_id [2] = 1;
		levels [28].car_id [3] = 2;
		levels [28].car_speed [0] = 1.0f;
		levels [28].car_speed [1] = 0.95f;
		levels [28].car_speed [2] = 0.95f;
		levels [28].car_speed [3] = 0.95f;
		levels [28].car_grid [0] = -9;
		levels [28].car_grid [1] = -6;
		levels [28].car_grid [2] = -3;
		levels [28].car_grid [3] = 0;

		// Master 7 race
		levels [29].game_type = 1;
		levels [29].track_id = 0;
		levels [29].GameLaps = 12;
		levels [29].CarCount = 4;
		levels [29].car_id [0] = 2;
		levels [29].car_id [1] = 1;
		levels [29].car_id [2] = 0;
		levels [29].car_id [3] = 3;
		// This is the only speed factor in the table above 1.0, the value the loop gives every
		// slot by default. Every other level keeps slot 0 at or below 1.
		levels [29].car_speed [0] = 1.01f;
		levels [29].car_speed [1] = 0.95f;
		levels [29].car_speed [2] = 0.95f;
		levels [29].car_speed [3] = 0.95f;
		levels [29].car_grid [0] = -9;
		levels [29].car_grid [1] = -6;
		levels [29].car_grid [2] = -3;
		levels [29].car_grid [3] = 0;
	}

	/// <summary>
	/// Has an empty body, so calling it does nothing. All setup of the level table happens in
	/// Awake.
	/// </summary>
	public virtual void Main ()
	{
	}
}
