using System.Collections;
using UnityEngine;

public class InGameGUI : MonoBehaviour {
	public int Mode;
	public bool fire_permitted;

	// Lets the gun fire a moment of game time after the start.
	public IEnumerator permit_to_fire()
	{
		yield return new WaitForSeconds (0.5f);
		fire_permitted = true;
	}
}
