using UnityEngine;

public class Music_Controller : MonoBehaviour {

	public static bool check_click_btnMusic;
	public static bool check_audio;

	public static int count = 0;
	// Use this for initialization
	void Start () {
		// The volume outlives a scene; the shared flag follows it.
		check_audio = AudioListener.volume > 0;
	}
	
	// Update is called once per frame
	void Update () {
		// Clicks only set flags; the volume changes here next frame.
		if(check_click_btnMusic)
		{
			check_click_btnMusic = false;
			if(check_audio == true)
			{
				AudioListener.volume = 1;
			}
			else
			{
				AudioListener.volume = 0;
			}
		}
	}

	void OnMouseDown(){
		check_click_btnMusic = true;
		if(check_audio == true )
		{
			check_audio = false;
		}else{
			check_audio = true;
		}
	}
}
