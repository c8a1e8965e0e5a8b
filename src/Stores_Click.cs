/*
 * Drives the store menu as a fixed cycle of beauty, fashion, shoes and jewelry, using four static
 * flags that survive scene loads. Each frame, Update enables only the store buttons the flags
 * allow and shows each matching guide after 0.2 seconds. It hides the guides of disabled buttons.
 * Each store handler loads its scene, closes its own step, opens the next one, destroys the
 * Main_Music object and unpauses audio. The jewelry handler resets beauty, so the cycle starts
 * over.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Stores_Click : MonoBehaviour {

	public GameObject beauty;
	public GameObject jewelry;
	public GameObject shoes;
	public GameObject fashion;

	public static bool check_beauty;
	public static bool check_fashion;
	public static bool check_shoes;
	public static bool check_jewelry;

	public GameObject mu;

	public GameObject guide_B;
	public GameObject guide_F;
	public GameObject guide_S;
	public GameObject guide_J;

	// Use this for initialization
	void Start () {
		beauty = GameObject.FindGameObjectWithTag ("Beauty");
		fashion = GameObject.FindGameObjectWithTag ("Fashion");
		shoes = GameObject.FindGameObjectWithTag ("Shoes");
		jewelry = GameObject.FindGameObjectWithTag ("Jewelry");

		beauty.GetComponent<Button> ().enabled = true;

		mu = GameObject.FindGameObjectWithTag ("Main_Music");

		guide_B = GameObject.Find ("guide_B");
		guide_F = GameObject.Find ("guide_F");
		guide_S = GameObject.Find ("guide_S");
		guide_J = GameObject.Find ("guide_J");
	}
	
	// Update is called once per frame
	void Update () {
		// check_beauty is read inverted: false, its default, means the beauty store is open. A
		// fresh start therefore offers beauty first, with the other three buttons disabled.
		if (!check_beauty) {

			beauty.GetComponent<Button> ().enabled = true;

			// The Invoke is queued every frame while the button is enabled, and each call sets the
			// same scale of 1.
			Invoke ("Guide_B", 0.2f);
		} else {
			beauty.GetComponent<Button> ().enabled = false;
			guide_B.transform.localScale=new Vector3 (0f,0f,0f);
		}

		if (check_fashion) {
			fashion.GetComponent<Button> ().enabled = true;

			Invoke ("Guide_F", 0.2f);
		} else {
			fashion.GetComponent<Button> ().enabled = false;
			guide_F.transform.localScale=new Vector3 (0f,0f,0f);
		}

		if (check_shoes) {
			shoes.GetComponent<Button> ().enabled = true;

			Invoke ("Guide_S", 0.2f);
		} else {
			shoes.GetComponent<Button> ().enabled = false;
			guide_S.transform.localScale=new Vector3 (0f,0f,0f);
		}

		if (check_jewelry) {
			jewelry.GetComponent<Button> ().enabled = true;

			Invoke ("Guide_J", 0.2f);
		} else {
			jewelry.GetComponent<Button> ().enabled = false;
			guide_J.transform.localScale=new Vector3 (0f,0f,0f);
		}
	}

	public void Beauty(){
		Application.LoadLevel ("Spa");
		// For example, after Beauty, check_beauty true disables beauty and check_fashion true
		// enables fashion. Fashion then hands over to shoes in the same way.
		check_beauty = true;
		check_fashion = true;
		Destroy (mu);
		Check_Audio ();
	}
	public void Fashion(){
		Application.LoadLevel ("Fashion_Store");
		check_fashion = false;
		check_shoes = true;
		Destroy (mu);
		// Restarts the AudioSource held in Event_Day.keep_music once the menu music object is
		// destroyed.
		Event_Day.keep_music.GetComponent<AudioSource> ().Play ();
		Check_Audio ();
	}
	public void Shoes(){
		Application.LoadLevel("Shoes_Store");
		check_shoes = false;
		check_jewelry = true;
		Destroy (mu);
		Event_Day.keep_music.GetComponent<AudioSource> ().Play ();
		Check_Audio ();
	}
	public void Jewelry(){
		Application.LoadLevel("Jewelry_Store");
		check_jewelry = false;
		// Setting check_beauty false reopens beauty and closes the loop.
		check_beauty = false;
		Destroy (mu);
		Event_Day.keep_music.GetComponent<AudioSource> ().Play ();
		Check_Audio ();
	}

	/// <summary>
	/// Clears any global AudioListener pause, so sound plays in the loaded scene.
	/// </summary>
	void Check_Audio(){
		if (AudioListener.pause == true) {
			AudioListener.pause = false;
		}
	}

	public void Button_Back(){
		Application.LoadLevel ("Intro_2");
	}

	void Guide_B(){
		guide_B.transform.localScale=new Vector3 (1f,1f,1f);
	}
	void Guide_F(){
		guide_F.transform.localScale=new Vector3 (1f,1f,1f);
	}
	void Guide_S(){
		guide_S.transform.localScale=new Vector3 (1f,1f,1f);
	}
	void Guide_J(){
		guide_J.transform.localScale=new Vector3 (1f,1f,1f);
	}
}
