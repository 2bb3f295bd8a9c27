/*
 * Shoots by copying the bullet template to the fire point, but only while InGameGUI permits
 * firing, and zooms by toggling the main camera between its starting view and zoom_view; Awake
 * caches both.
 */
using UnityEngine;

public class GunHanddle : MonoBehaviour {
	public GameObject bullet;
	public Transform fire_point;
	public float zoom_view = 30;

	InGameGUI gui_script;
	float normal_view;
	bool zoomed;

	void Awake()
	{
		gui_script = GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<InGameGUI> ();
		normal_view = Camera.main.fieldOfView;
	}

	public void Shoot()
	{
		if (gui_script.fire_permitted) {
			Instantiate (bullet, fire_point.position, fire_point.rotation);
		}
	}

	public void Zoom()
	{
		zoomed = !zoomed;
		Camera.main.fieldOfView = zoomed ? zoom_view : normal_view;
	}
}
