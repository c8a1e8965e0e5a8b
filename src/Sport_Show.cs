/*
 * At start, places the makeup object and the S_Show-tagged outfit objects at fixed local
 * positions. A click on the object named btnNext_S destroys them, loads Stores, moves Event_Day
 * from day 4 to day 5 and destroys all objects tagged Music.
 */
using UnityEngine;

public class Sport_Show : MonoBehaviour {

	public GameObject makeup;
	public GameObject hair;
	public GameObject jewelry;
	public GameObject shoes;
	public GameObject fashion;

	// Use this for initialization
	void Start () {
		makeup = GameObject.FindGameObjectWithTag ("Makeup");

		hair = GameObject.FindGameObjectWithTag ("Hair_S_Show");
		fashion = GameObject.FindGameObjectWithTag ("Fashion_S_Show");
		shoes = GameObject.FindGameObjectWithTag ("Shoes_S_Show");
		jewelry = GameObject.FindGameObjectWithTag ("Jewelry_S_Show");

		makeup.transform.localPosition = new Vector3 (0.535f, 1.998f, 0f);
		// Hair, fashion, shoes and jewelry share one local position, while makeup gets its own.
		hair.transform.localPosition = new Vector3 (0.54f, -0.900f, 0f);
		fashion.transform.localPosition = new Vector3 (0.540f, -0.900f, 0f);
		shoes.transform.localPosition = new Vector3 (0.540f, -0.900f, 0f);
		jewelry.transform.localPosition = new Vector3 (0.540f, -0.900f, 0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){

		if (this.name == "btnNext_S") {

			Destroy (makeup);
			Destroy (hair);
			Destroy (fashion);
			Destroy (shoes);
			Destroy (jewelry);

			Application.LoadLevel ("Stores");
			// These static flags keep their values across the scene load.
			Event_Day.check_day_4 = false;
			Event_Day.check_day_5 = true;

			GameObject[] gos = GameObject.FindGameObjectsWithTag("Music");
			foreach(GameObject go in gos) Destroy(go);
		}
	}
}
