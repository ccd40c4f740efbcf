using System;

/// <summary>
/// One challenge level, filled by ChallengeList.Awake and handed to the race scene by
/// menus.SetLevel.
/// </summary>
[Serializable]
public class Challenge
{
	/// <summary>
	/// 0 for a solo run against attack_time, 1 for a race.
	/// </summary>
	public int game_type;
	public int track_id;
	public int GameLaps;
	public int attack_time;
	public int CarCount;
	/// <summary>
	/// One slot per car, slot 0 the player's.
	/// </summary>
	public int[] car_id;
	public float[] car_speed;
	public int[] car_grid;
}
