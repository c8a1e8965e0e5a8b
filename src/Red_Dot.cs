/*
 * Follows the same touch-and-count pattern as MouseEyebrows_collision, but with a 0.8-second
 * delay. It first hides all Red_Dot objects, then makes each touched collisionName object fully
 * opaque instead of fading it out. At zero it sets only the mouse, button and arrow steps and
 * destroys nothing.
 */
using UnityEngine;

public class Red_Dot : MonoBehaviour
{
	public string collisionName;
	public GameObject[] listObj ;
	public int count;

	public Spa_Control control;
	public int intArrow;
	public int intMouse;
	public int intButton;
	public GameObject[] red;

	public bool flag=true;
	void Start() {
		control = GameObject.FindGameObjectWithTag ("GM").GetComponent <Spa_Control> ();
		listObj = GameObject.FindGameObjectsWithTag (collisionName);
		count = listObj.Length;
		red = GameObject.FindGameObjectsWithTag ("Red_Dot");

		foreach(GameObject tmp in red){
			// A duration of 0 makes the fade to transparent immediate.
			iTween.FadeTo (tmp, 0, 0f);
		}
	}
	
	void Update () {
		if (count == 0) {
			complete ();
		}
	}
	
	void complete(){
		// A value of -1 stops Update from repeating complete.
		count = -1;
		control.intMouse = intMouse;
		control.intButton = intButton;
		control.intArrow = intArrow;
	}

	private Collider2D other;
	public void OnTriggerStay2D(Collider2D other){
		if (other.gameObject.tag == collisionName && flag) {
			transform.parent.gameObject.GetComponent<Animator> ().Play ("Run");
			Invoke ("setEnable", 0.8f);
			// Clearing flag and disabling the touched collider allow one object per cycle and
			// prevent double counting; setEnable sets flag again.
			flag=false;
			other.gameObject.GetComponent<Collider2D>().enabled= false;
			this.other = other;
			gameObject.GetComponent<AudioSource>().Play();
		}
	}
	public void setEnable(){
		if (!flag) {
			flag = true;
			if (this != null) {
				Animator animator = GetComponentInParent <Animator>();
				if (animator != null) {
					animator.Play ("Idle");
				}
			}
			Spa_Control.MaskOpacity (other.gameObject, 1.0f, 0.5f);
			count--;
		}
	}
}
