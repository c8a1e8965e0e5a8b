using UnityEngine;
using UnityEngine.UI;

public class more : MonoBehaviour {
	public string URL;

	// Use this for initialization
	void Start () {
		// Replaces any Inspector value, so this address is always used.
		URL = "http://redirect.gamestudio.example/com.gamestudio.5DayShopping";
	}

	// Update is called once per frame
	void Update () {

	}

	void OnMouseDown(){
		Application.OpenURL(URL + "&device=UNITY_ANDROID");
	}
}
