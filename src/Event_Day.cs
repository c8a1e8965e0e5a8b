using UnityEngine;

public class Event_Day : MonoBehaviour {

	// Static, so the week's days outlive scene loads.
	public static bool check_day_2;
	public static bool check_day_3;
	public static bool check_day_4;
	public static bool check_day_5;

	// The store music, played by Stores_Click when a store opens.
	public static GameObject keep_music;

	// Use this for initialization
	void Start () {
		if (keep_music == null) {
			keep_music = GameObject.Find ("keep_music");
			DontDestroyOnLoad (keep_music);
		}
	}
}
