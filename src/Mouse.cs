/*
 * Extends the mask-rubbing completion. After the base step update, the tool under mouse1 hides all
 * Black1-tagged objects, and the tool under mouse7 fades the red dots and then mask3.
 */
using UnityEngine;

public class Mouse : Mouse_Mask_Collision {

	override public void complete(){
		base.complete ();
		if (transform.parent.name == "mouse1") {
			GameObject[] gos = GameObject.FindGameObjectsWithTag("Black1");
			foreach(GameObject go in gos) go.SetActive(false);
		}
		if (transform.parent.name == "mouse7") {

			GameObject[] gos = GameObject.FindGameObjectsWithTag("Red_Dot");
			foreach(GameObject go in gos) iTween.FadeTo(go,0f,0.8f);
			Invoke("Mask3",0.5f);
		}
	}
	void Mask3(){
		GameObject mask3 = GameObject.Find ("mask3");
		iTween.FadeTo(mask3,0f,1f);
	}
}
