using System.Collections;
using UnityEngine;

public class InGameGUI : MonoBehaviour {
	public int Mode;
	public bool fire_permitted;
	public GameObject win_panel;
	public GameObject lose_panel;

	// Lets the gun fire a moment of game time after the start.
	public IEnumerator permit_to_fire()
	{
		yield return new WaitForSeconds (0.5f);
		fire_permitted = true;
	}

	// GameManager's message at the end of the level: won or lost.
	public void game_is_ended(bool won)
	{
		Mode = -1;
		fire_permitted = false;
		(won ? win_panel : lose_panel).SetActive (true);
	}
}
