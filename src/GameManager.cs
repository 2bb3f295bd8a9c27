/*
 * Tracks one level's kill counts in static fields and decides when the level ends. Awake reads the
 * level's helicopter quota from the spawner. Once waves are completed, Update checks for no
 * remaining soldiers and enough helicopters destroyed, and then reports a win. Loss calls clear
 * the status flag. Every path goes through call_game_end, which sends "game_is_ended" with the
 * status 0.4 seconds later.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public static int level_no;
	public static int heli_destroyed;
	public static int soldier_killed;

	public static int head_shots;
	public static bool waves_completed;

	private int counter = 0;
	private bool is_game_end = false;
	int max_heli;
	private bool game_end_called;
	[HideInInspector]
	public bool is_game_status = false; 
	// Use this for initialization
	void Awake()
	{
		enemy_spawner spawner_script =GameObject.FindGameObjectWithTag ("enemy_spawner").GetComponent<enemy_spawner> ();
		max_heli = spawner_script.number_of_helis [level_no];
	}

	void Start () {
		heli_destroyed = 0;
		soldier_killed = 0;
		head_shots = 0;
		waves_completed = false;
		is_game_end  = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (is_game_end) {
			return;
		}

		if (!waves_completed || is_game_end) {
			return;
		}
		counter++;

		// The scene-wide tag search runs only on every sixth frame.
		if (counter >= 6) {
			counter = 0;

			GameObject[] enemy_obj_now =  GameObject.FindGameObjectsWithTag("enemy_soldier");
			if (enemy_obj_now.Length<=0 && heli_destroyed >= max_heli) {
				is_game_end = true;
				is_game_status = true;	
				call_game_end ();
			}
		}
	}

	public void call_game_end()
	{
		// Only the first call schedules the message. The status is read when the message is sent,
		// so a loss reported during the 0.4 second delay still changes the result.
		if (!game_end_called) {
			game_end_called = true;
			Invoke("send_msg_for_game_end",0.4f);
		}
	}

	public void send_msg_for_game_end()
	{
		gameObject.SendMessage ("game_is_ended", is_game_status);
	}

	public void player_dead()
	{
		is_game_status = false;
		call_game_end ();
	}

	public bool is_game_ended()
	{
		return game_end_called;
	}

	public void game_lost_called()
	{
		is_game_status = false;
		call_game_end ();
	}
}
