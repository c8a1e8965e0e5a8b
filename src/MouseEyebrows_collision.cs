/*
 * Counts the objects tagged collisionName and lets the parent tool clear them one at a time. Each
 * touch plays Run, and half a second later the touched object fades out and the count drops. At
 * zero, the controller steps are set and all tagged objects are destroyed.
 */
using UnityEngine;

public class MouseEyebrows_collision : MonoBehaviour {
	public string collisionName;
	public GameObject[] listObj ;
	public int count;

	public Spa_Control control;
	public int intArrow;
	public int intMouse;
	public int intButton;
	public int intImage;
	public GameObject eyesbrows;
	public GameObject slow;

	public bool flag=true;
	virtual public void Start() {
		control = GameObject.FindGameObjectWithTag ("GM").GetComponent <Spa_Control> ();
		listObj = GameObject.FindGameObjectsWithTag (collisionName);
		// If no objects are tagged at start, the count is already 0, so completion runs on the
		// first Update.
		count = listObj.Length;
	}
	
	virtual public void Update () {
		if (count == 0) {
			complete ();
			foreach (GameObject go in listObj)
				Destroy (go);
		}
	}

	virtual public void complete(){
		// Setting -1 stops Update from calling complete and destroying the list again.
		count = -1;
		control.intMouse = intMouse;
		control.intButton = intButton;
		control.intArrow = intArrow;
		control.intImage = intImage;
	}

	private Collider2D other;
	public void OnTriggerStay2D(Collider2D other){
		if(other.gameObject.tag == collisionName && flag  ){
			transform.parent.gameObject.GetComponent<Animator> ().Play ("Run");
			Invoke ("setEnable", 0.5f);
			// flag stays false until setEnable runs, so only one object is handled per 0.5-second
			// cycle. Disabling the touched collider keeps it from being counted twice.
			flag=false;
			other.gameObject.GetComponent<Collider2D>().enabled= false;
			this.other = other;
			gameObject.GetComponent<AudioSource>().Play();
			if(transform.parent.name == "mouse6"){
				other.gameObject.GetComponent<Rigidbody2D>().gravityScale = 0.5f;
			}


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
			Spa_Control.MaskOpacity (other.gameObject, 0.0f, 0.5f);
			count--;
		}
	}
}
