/*
 * Holds only an integer array, set by Play to {0, 1, 1, 2}; no behaviour.
 */
using UnityEngine;

public class enemy_spawner : MonoBehaviour {
	public int [] number_of_helis;
}
