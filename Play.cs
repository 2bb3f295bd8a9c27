// The start: builds the game scene that the scripts expect and plays it. `dotnet run -- N` plays level N.
using System;
using UnityEngine;
using UnityEngine.UI;

public class Play {
	public game_starter starter;
	public InGameGUI gui;
	public GameManager manager;
	public FPSInputController input;
	public show_values values;

	public Play (int level)
	{
		// Empties the shared scene and timers first, so tag searches find nothing left from an
		// earlier Play in the same process.
		Engine.Clear ();
		GameManager.level_no = level;
		// Camera.main finds the camera by this tag, and GunHanddle.Awake reads its field of view
		// when woken.
		Make ("MainCamera").AddComponent<Camera> ();
		Make ("enemy_spawner").AddComponent<enemy_spawner> ().number_of_helis = new[] { 0, 1, 1, 2 };

		starter = Make ().AddComponent<game_starter> ();
		// Templates are made inactive so they are neither woken nor found by tag; Instantiate
		// gives active copies.
		starter.prefabs_enemy_objs = new[] { Make ("enemy_soldier", false), Make ("enemy_soldier", false) };
		starter.env_array = new GameObject[4];
		starter.env_array_pos = new Transform[4];
		// Slot 0 stays null, so the arrays are indexed by level 1 to 3; level n's environment sits
		// at x = n × 100 and keeps the first n + 1 of {0, 1, 0, 1}, so level 2 gets {0, 1, 0}.
		for (int n = 1; n < 4; n++) {
			array_start_pos env = Make ("environment", false).AddComponent<array_start_pos> ();
			env.array_enemy_pos = new[] { At (n * 100, 0), At (n * 100, 10) };
			env.level_elements = new[] { 0, 1, 0, 1 }[..(n + 1)];
			starter.env_array[n] = env.gameObject;
			starter.env_array_pos[n] = At (n * 100, 0);
		}
		starter.start_panel = Make ();
		starter.level_show_text = starter.start_panel.AddComponent<Text> ();
		starter.start_objs = new[] { Make (), Make () };

		// GunHanddle.Awake finds the InGameGUI through this tag.
		GameObject ui = Make ("ingamegui");
		gui = ui.AddComponent<InGameGUI> ();
		gui.win_panel = Make (active: false);
		gui.lose_panel = Make (active: false);
		manager = ui.AddComponent<GameManager> ();

		GameObject player = Make ();
		input = player.AddComponent<FPSInputController> ();
		player.AddComponent<FPSController> ();
		GunHanddle gun = player.AddComponent<GunHanddle> ();
		gun.bullet = Make ("bullet", false);
		gun.fire_point = At (0, 1);

		values = Make ().AddComponent<show_values> ();
		values.text = values.gameObject.AddComponent<Text> ();
		// Wakes every active object, then plays a single frame, as Run never plays fewer.
		Engine.Run (0);
	}

	static GameObject Make (string tag = "Untagged", bool active = true)
	{
		GameObject obj = new GameObject { tag = tag };
		obj.SetActive (active);
		return obj;
	}

	static Transform At (float x, float z) { return new Transform { position = new Vector3 (x, 0, z) }; }

	static void Main (string[] args)
	{
		// The level comes from the first argument, else 0; a non-number makes int.Parse throw.
		Play play = new Play (args.Length > 0 ? int.Parse (args[0]) : 0);
		Console.WriteLine ("level shown: " + play.starter.level_show_text.text + ", enemies made: "
			+ GameObject.FindGameObjectsWithTag ("enemy_soldier").Length + ", coins shown: " + play.values.text.text);
		play.starter.start_the_game ();
		Engine.Run (1);
		play.input.zoom_pressed ();
		play.input.shoot_pressed ();
		Console.WriteLine ("field of view: " + Camera.main.fieldOfView + ", bullets made: " + GameObject.FindGameObjectsWithTag ("bullet").Length);
	}
}
