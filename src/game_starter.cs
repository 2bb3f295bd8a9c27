/*
 * Builds a level before play starts. It picks the level number, spawns that level's environment,
 * and places enemies at its spawn points. It then freezes time behind a start panel until
 * start_the_game resumes play and enables the start objects.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class game_starter : MonoBehaviour {
	bool is_game_started;
	int level_no;

	InGameGUI gui_script;

	bool once_called;

	public bool play_it_is;

	public GameObject [] prefabs_enemy_objs;

	public GameObject [] env_array;
	public Transform [] env_array_pos;

	public Text level_show_text;

	public GameObject start_panel;
	public GameObject [] start_objs;

	float native_width = 1280;
	float native_height = 800;

	void Awake()
	{
		// When play_it_is is set, level setup is skipped and nothing is spawned.
		if (play_it_is) {
			GameManager gm = Camera.main.GetComponent<GameManager> ();
			return;
		}
		level_no =GameManager.level_no;

		if (level_no == 0) {
			level_no = 1;
			GameManager.level_no = level_no;
		}

		// Index 0 is never used as a level, and an out-of-range number falls back to level 1. For
		// example, with five environments, level 5 becomes 1.
		if (level_no>=env_array.Length) {
			Debug.Log ("level number is greater than what we have made");
			level_no = 1;
			GameManager.level_no = level_no;
		}

		GameManager.level_no =level_no;

		if (env_array [level_no] != null) {
			GameObject my_env = Instantiate (env_array [level_no], env_array_pos [level_no].position, env_array_pos [level_no].rotation);
			array_start_pos the_script = my_env.GetComponent<array_start_pos> ();

			// Enemies take spawn points in order, starting from a random one and wrapping to 0.
			// With four points and a start of 3, they use 3, 0, 1, 2. Skipped prefab indices do
			// not advance the position.
			int my_pos = Random.Range (0, the_script.array_enemy_pos.Length);


			foreach (int prefab_index in the_script.level_elements) {
				if (prefab_index >= 0 && prefab_index < prefabs_enemy_objs.Length) {
					GameObject my_enemy = Instantiate (prefabs_enemy_objs [prefab_index],
						               the_script.array_enemy_pos [my_pos].position, Quaternion.identity);

					// Only prefab 0 is told the index of its spawn point.
					if (prefab_index == 0) {
						my_enemy.SendMessage ("my_spawn_id",my_pos);
					}
					my_pos++;
					if (my_pos >= the_script.array_enemy_pos.Length) {
						my_pos = 0;
					}
				} else {
					Debug.Log ("input me enemies ki tadad likho");
				}
			}
		}
	}

	void OnEnable()
	{
		gui_script =GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<InGameGUI> ();
		gui_script.Mode = -1;

		// Time is frozen only on the first enable, so the level waits for start_the_game.
		if (!is_game_started) {
			is_game_started = true;
			Time.timeScale = 0;
		}
	}

	void Start()
	{
		gui_script.Mode = -1;

		GameManager.soldier_killed = 0;
		foreach (GameObject my_game_obj in start_objs) {
			if (my_game_obj != null) {
				my_game_obj.SetActive (false);
			}
		}
		level_show_text.text = level_no.ToString ();
	}

	public void start_the_game()
	{
		// The start runs only once, and the component then disables itself.
		if (once_called) {
			return;
		}
		once_called = true;
		Time.timeScale = 1;
		gui_script.Mode = GUImode.playing;

		StartCoroutine (gui_script.permit_to_fire ());

		foreach (GameObject my_game_obj in start_objs) {
			if (my_game_obj != null) {
				my_game_obj.SetActive (true);
			}
		}

		start_panel.SetActive (false);
		this.enabled = false;
	}

}
