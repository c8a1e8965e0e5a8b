/*
 * On click, copies its four configured step numbers into the Spa_Control on the object tagged GM
 * and plays the normal_bnt sound. The object named btn4 also plays the lemon animation and
 * schedules two delayed follow-ups.
 */
using UnityEngine;

public class Button_Enable : MonoBehaviour {

	public Spa_Control control;
	public int intMouse;
	public int intButton;
	public int intArrow;
	public int intImage;


	// Use this for initialization
	void Start () {
		control = GameObject.FindGameObjectWithTag ("GM").GetComponent <Spa_Control> ();
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnMouseDown(){
		control.intMouse = intMouse;
		control.intButton = intButton;
		control.intArrow = intArrow;
		control.intImage = intImage;

		if (this.name == "btn4") {
			GameObject lemon = GameObject.Find ("lemon");
			lemon.GetComponent<Animator>().Play("lemon1");
			// After five seconds, nextButton5 moves the controller to button 5 and image 5 with
			// intMouse 0. It leaves intArrow as set above and fades mask2 out.
			Invoke ("nextButton5",5.0f);
			Invoke ("audio_btn4",0.5f);
		}
		GameObject normal_btn = GameObject.Find ("normal_bnt");
		normal_btn.GetComponent<AudioSource> ().Play ();
	}

	void nextButton5(){
		control.intMouse = 0;
		control.intButton = 5;
		control.intImage = 5;
		GameObject mask2 = GameObject.Find ("mask2");
		iTween.FadeTo(mask2,0.0f , 0.5f);
	}

	void audio_btn4(){
		GameObject audio4 = GameObject.Find ("audio_btn4");
		audio4.GetComponent<AudioSource> ().Play ();
	}
}
