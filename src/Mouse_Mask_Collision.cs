/*
 * Fades maskObj in steps as colliders with the same name as maskObj enter the trigger. Once the
 * hit count reaches countCollision, it disables the mask's collider and writes the four step
 * numbers into Spa_Control.
 */
using UnityEngine;

// コライダークラス

public class Mouse_Mask_Collision : MonoBehaviour {
	public GameObject maskObj;
	public int countCollision;
	public Vector2 fromToFade;
	int count;
	float unitOpacity;

	public Spa_Control control;
	public int intArrow;
	public int intMouse;
	public int intButton;
	public int intImage;


	// Use this for initialization
	virtual public void Start () {

		control = GameObject.FindGameObjectWithTag ("GM").GetComponent <Spa_Control> ();
	}
	
	// Update is called once per frame
	virtual public void Update () {
		if (count == 0) {
			maskObj.GetComponent <Collider2D> ().enabled = true;
			Spa_Control.MaskOpacity (maskObj, fromToFade.x, 0.0f);
			// Spreads the fade evenly. For example, fromToFade (1, 0) with countCollision 4 gives
			// -0.25, so successive hits set opacity 0.75, 0.5, 0.25 and 0.
			unitOpacity = -(fromToFade.x - fromToFade.y) / countCollision;
		}
		if (count == countCollision) {
			maskObj.GetComponent <Collider2D> ().enabled = false;
			complete ();
		}
	}

	virtual public void complete(){
		// Setting -1 keeps count from matching again, so complete runs only once.
		countCollision = -1;

		control.intMouse = intMouse;
		control.intButton = intButton;
		control.intArrow = intArrow;
		control.intImage = intImage;
	}

	virtual public void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.name == maskObj.name) {
			count++;
			Spa_Control.MaskOpacity (maskObj, fromToFade.x + count * unitOpacity, 0.5f);
			gameObject.GetComponent<AudioSource>().Play();
		}
	}
}
