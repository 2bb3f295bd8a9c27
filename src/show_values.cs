/*
 * Shows one saved count (coins, medic packs or air strikes) from PlayerPrefs in a UI Text, picked
 * by the inspector-set type, and refreshes it on Awake, Start and each enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class show_values : MonoBehaviour {

	public enum value_type{coins, medic, airstrike};
	public value_type type;
	public Text text;
	int coins_count;
	int medic;
	int airstrike;

	void Awake(){ show ();}
	// Use this for initialization
	void Start () {
		show ();
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Re-reading here shows counts that changed while the object was disabled.
	/// </summary>
	void OnEnable(){

		show ();
	}

	public void show(){

		if (type == value_type.coins) {
			// GetInt returns 0 when the key was never saved, so a new player sees 0.
			coins_count = PlayerPrefs.GetInt ("total_coins");
			text.text = coins_count.ToString ();
		} else if (type == value_type.airstrike) {

			airstrike = PlayerPrefs.GetInt ("air_strike_count") ;
			text.text = airstrike.ToString ();
		} else if (type == value_type.medic) {

			medic = PlayerPrefs.GetInt ("medic_pack_count") ;
			text.text = medic.ToString ();
		} else {

			// Reached only if type holds a value outside the three named ones.
			Debug.Log ("select your type");

		}


	}
}
