/*
 * On click, iTween.ScaleFrom animates the object from half size in x and y and zero in z back to
 * its own scale over 0.1 seconds. The coroutine then waits half a second.
 */
using UnityEngine;
using System.Collections;

public class effects_btn : MonoBehaviour {

	public Collider2D collider2D;
	private float width;
	private float height;

	// Use this for initialization
	void Start () {
		collider2D = gameObject.GetComponent<Collider2D> ();
		width = collider2D.bounds.size.x;
		height = collider2D.bounds.size.y;
	}
	
	// Update is called once per frame
	void Update () {


	}

	void OnMouseDown(){
		StartCoroutine (WaitAndShoot());
	}

	IEnumerator WaitAndShoot(){
		iTween.ScaleFrom(gameObject,new Vector3(0.5f,0.5f,0), 0.1f);
		yield return new WaitForSeconds(0.5f);
	}
}
