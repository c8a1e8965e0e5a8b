using UnityEngine;

public class MainInit : MonoBehaviour {

	// The music is on when the game starts.
	public static bool flag_music = true;
	public static bool flag_click_btn_music;

	// Update is called once per frame
	void Update () {
		// Click_Music raises the flag on every click; it is applied once here.
		if (flag_click_btn_music) {
			flag_click_btn_music = false;
			AudioListener.pause = !flag_music;
		}
	}
}
