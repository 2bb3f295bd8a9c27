using UnityEngine;
using Xunit;

// One class, as the stand-in's scene is one for the process.
public class GameTests {
	[Fact]
	public void Level_setup_makes_the_level_and_its_enemies_with_time_stopped()
	{
		Play play = new Play (2);
		Assert.Equal (200, GameObject.FindGameObjectWithTag ("environment").transform.position.x);
		Assert.Equal (3, GameObject.FindGameObjectsWithTag ("enemy_soldier").Length);
		Assert.Equal ("2", play.starter.level_show_text.text);
		Assert.False (play.starter.start_objs[0].activeSelf);
		Assert.Equal (0, Time.timeScale);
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
		Assert.Empty (GameObject.FindGameObjectsWithTag ("bullet"));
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
