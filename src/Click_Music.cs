/*
 * Shows and toggles the global MainInit.flag_music setting through the image on btnMusic.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Click_Music : MonoBehaviour {

	public Sprite btn_music_off;
	public Sprite btn_music_on;
	public GameObject btnMusic;

	// Use this for initialization
	void Start () {
		btnMusic = GameObject.Find ("btnMusic");
	}
	
	// Update is called once per frame
	void Update () {
		// The sprite is re-synced with the shared flag every frame, so a change made elsewhere
		// shows within one frame.
		if (MainInit.flag_music == true) {			
			btnMusic.GetComponent<Image> ().sprite = btn_music_on;
		} else {
			btnMusic.GetComponent<Image> ().sprite = btn_music_off;
		}
	}

	public void OnMouseDown()
	{
		// Records that the music button was used, then flips flag_music and sets the matching
		// sprite at once.
		MainInit.flag_click_btn_music = true;
		if (MainInit.flag_music == true) {

			btnMusic.GetComponent<Image> ().sprite = btn_music_off;
			MainInit.flag_music = false;

		} else {
			btnMusic.GetComponent<Image> ().sprite = btn_music_on;
			MainInit.flag_music = true;
		}
	}
}
