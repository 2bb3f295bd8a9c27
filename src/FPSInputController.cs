/*
 * Passes on-screen shoot and zoom presses to the GunHanddle on the same object. At start it
 * unlocks the cursor, finds the GUI tagged "ingamegui" and works out the scale ratios to a
 * 1280x800 layout.
 */
using UnityEngine;

[RequireComponent(typeof (FPSController))]

public class FPSInputController : MonoBehaviour
{
		
	GunHanddle gunHanddle;
	InGameGUI gui_script;
	bool called;
	float native_width = 1280f;
	float native_height = 800f;
		
	void Start(){
		Screen.lockCursor = false;
		// Needs an object tagged "ingamegui" in the scene, or this line throws.
		gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
		
		// Ratio to the 1280x800 layout, e.g. a 1920-wide screen gives rx 1.5.
		rx = Screen.width / native_width;
		ry = Screen.height / native_height;
	}
	void Awake() {

        // Awake runs before Start, so the handler is set before any button press reaches it.
        gunHanddle = GetComponent<GunHanddle>();

    }

    float rx;
    float ry;

    #region New input system

    void Update() {

        if (gui_script.Mode != GUImode.playing) { return; }

    }

    #endregion

    // SHOOT BUTTON 

    public void shoot_pressed() {
        gunHanddle.Shoot();
    }

    public void zoom_pressed() {

        gunHanddle.Zoom();

    }

}
