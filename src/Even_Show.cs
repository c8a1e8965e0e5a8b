/*
 * When the scene starts, places the makeup object and the E_Show-tagged hair, fashion, shoes and
 * jewelry objects at fixed local positions. A click on the object named btnNext_E destroys them,
 * loads the Stores scene, moves Event_Day from day 2 to day 3 and destroys every object tagged
 * Music.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Even_Show : MonoBehaviour {

	public GameObject makeup;
	public GameObject hair;
	public GameObject jewelry;
	public GameObject shoes;
	public GameObject fashion;

	// Use this for initialization
	void Start () {
		// Each tag must match an object, because the lines below use the results without a null
		// check.
		makeup = GameObject.FindGameObjectWithTag ("Makeup");

		hair = GameObject.FindGameObjectWithTag ("Hair_E_Show");
		fashion = GameObject.FindGameObjectWithTag ("Fashion_E_Show");
		shoes = GameObject.FindGameObjectWithTag ("Shoes_E_Show");
		jewelry = GameObject.FindGameObjectWithTag ("Jewelry_E_Show");

		makeup.transform.localPosition = new Vector3 (-0.96f, 2.129f, 0f);
		hair.transform.localPosition = new Vector3 (-0.8f, -0.720f, 0f);
		fashion.transform.localPosition = new Vector3 (-0.80f, -0.720f, 0f);
		shoes.transform.localPosition = new Vector3 (-0.80f, -0.720f, 0f);
		jewelry.transform.localPosition = new Vector3 (-0.80f, -0.720f, 0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){

		if (this.name == "btnNext_E") {

			Destroy (makeup);
			Destroy (hair);
			Destroy (fashion);
			Destroy (shoes);
			Destroy (jewelry);

			Application.LoadLevel ("Stores");
			// These are static Event_Day flags, so their values survive the scene load.
			Event_Day.check_day_2 = false;
			Event_Day.check_day_3 = true;

			GameObject[] gos = GameObject.FindGameObjectsWithTag("Music");
			foreach(GameObject go in gos) Destroy(go);

		}
	}
}
