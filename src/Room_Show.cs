/*
 * Enlarges btnShow to 0.3 scale two seconds after a coroutine starts. A click on btnStart hides
 * its parent and plays the Au_Button sound.
 */
using UnityEngine;
using System.Collections;

public class Room_Show : MonoBehaviour {

	public GameObject btnshow;
	public GameObject btnStart;

	// Use this for initialization
	void Start () {
		btnshow = GameObject.Find("btnShow");
		btnStart = GameObject.Find ("btnStart");
	}
	
	// Update is called once per frame
	void Update () {
		// A new Wait_btnShow starts on every frame, and each one sets the same scale.
		StartCoroutine (Wait_btnShow ());
	}

	IEnumerator Wait_btnShow(){
		yield return new WaitForSeconds (2.0f);
		btnshow.transform.localScale = new Vector3 (0.3f, 0.3f, 1f);
	}

	void OnMouseDown(){
		if (this.name == "btnStart") {
			this.transform.parent.gameObject.SetActive (false);

			GameObject btnsound = GameObject.Find ("Au_Button");
			btnsound.GetComponent <AudioSource> ().Play ();

		}
	}
}
