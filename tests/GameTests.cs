/*
 * Builds levels through Play, drives them with Engine.Run frames and button calls, and checks the
 * scene by tag and by component fields. Each Play clears the scene and timers, but static values
 * outside the scene, such as GameManager's fields, PlayerPrefs and Time.timeScale, are not cleared
 * by Engine.Clear and carry between facts.
 */
using UnityEngine;
using Xunit;

// One class, as the stand-in's scene is one for the process.
public class GameTests {
	[Fact]
	public void Level_setup_makes_the_level_and_its_enemies_with_time_stopped()
	{
		Play play = new Play (2);
		Assert.Equal (200, GameObject.FindGameObjectWithTag ("environment").transform.position.x);
		// Both templates are inactive, so all three found are copies.
		Assert.Equal (3, GameObject.FindGameObjectsWithTag ("enemy_soldier").Length);
		Assert.Equal ("2", play.starter.level_show_text.text);
		Assert.False (play.starter.start_objs[0].activeSelf);
		// At time scale 0 each frame adds no game time, so no timer comes due.
		Assert.Equal (0, Time.timeScale);
		// Levels 0 and 4 lie outside 1 to 3 and show as level 1.
		Assert.Equal ("1", new Play (0).starter.level_show_text.text);
		Assert.Equal ("1", new Play (4).starter.level_show_text.text);
	}

	[Fact]
	public void Start_button_starts_the_game_once()
	{
		Play play = new Play (1);
		play.starter.start_the_game ();
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (GUImode.playing, play.gui.Mode);
		Assert.False (play.starter.start_panel.activeSelf);
		// With Mode no longer playing, a second start must leave it unchanged.
		play.gui.Mode = -1;
		play.starter.start_the_game ();
		Assert.Equal (-1, play.gui.Mode);
	}

	[Fact]
	public void Shoot_makes_a_bullet_once_firing_is_permitted()
	{
		Play play = new Play (1);
		play.starter.start_the_game ();
		play.input.shoot_pressed ();
		// Right after the start no game time has passed, so the 0.5 s wait before firing is still
		// running.
		Assert.Empty (GameObject.FindGameObjectsWithTag ("bullet"));
		// Fifty frames of 0.02 s at time scale 1 give 1 s, past the 0.5 s wait.
		Engine.Run (1);
		play.input.shoot_pressed ();
		Assert.Single (GameObject.FindGameObjectsWithTag ("bullet"));
	}

	[Fact]
	public void Zoom_narrows_the_view_and_brings_it_back()
	{
		Play play = new Play (1);
		play.input.zoom_pressed ();
		Assert.Equal (30, Camera.main.fieldOfView);
		play.input.zoom_pressed ();
		Assert.Equal (60, Camera.main.fieldOfView);
	}

	// Level 3 won, as the wave, soldier and helicopter scripts would leave it.
	static Play Win ()
	{
		Play play = new Play (3);
		play.starter.start_the_game ();
		GameManager.waves_completed = true;
		// With one helicopter down the level is not over; level 3's entry in number_of_helis is 2.
		GameManager.heli_destroyed = 1;
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag ("enemy_soldier")) Object.Destroy (enemy);
		Engine.Run (1);
		Assert.False (play.manager.is_game_ended ());
		GameManager.heli_destroyed = 2;
		while (!play.manager.is_game_ended ()) Engine.Run (0);
		return play;
	}

	[Fact]
	public void Win_shows_the_win_panel_0_4_s_later()
	{
		Play play = Win ();
		// 0.38 s is 19 frames, 0.02 s short of 0.4; the next single frame reaches it.
		Engine.Run (0.38f);
		Assert.False (play.gui.win_panel.activeSelf);
		Engine.Run (0);
		Assert.True (play.gui.win_panel.activeSelf);
	}

	[Fact]
	public void Loss_shows_the_lose_panel_and_stops_the_gun_even_just_after_a_win()
	{
		Play play = new Play (1);
		play.starter.start_the_game ();
		Engine.Run (1);
		play.manager.player_dead ();
		Engine.Run (0.4f);
		Assert.True (play.gui.lose_panel.activeSelf);
		play.input.shoot_pressed ();
		Assert.Empty (GameObject.FindGameObjectsWithTag ("bullet"));
		// Win builds a fresh Play, so this checks a loss that comes after a win.
		play = Win ();
		play.manager.player_dead ();
		Engine.Run (0.4f);
		Assert.False (play.gui.win_panel.activeSelf);
		Assert.True (play.gui.lose_panel.activeSelf);
	}

	[Fact]
	public void Saved_counts_show_by_type_and_a_missing_key_as_0()
	{
		Play play = new Play (1);
		Assert.Equal ("0", play.values.text.text);
		PlayerPrefs.SetInt ("total_coins", 1);
		PlayerPrefs.SetInt ("medic_pack_count", 2);
		PlayerPrefs.SetInt ("air_strike_count", 3);
		for (int type = 0; type < 3; type++) {
			play.values.type = (show_values.value_type)type;
			play.values.show ();
			Assert.Equal ((type + 1).ToString (), play.values.text.text);
		}
	}
}
