using UnityEngine;
using System.Collections.Generic;

public class Spa_Control : MonoBehaviour {

	// The current spa step; the buttons and tools write it.
	public int intMouse;
	public int intButton;
	public int intArrow;
	public int intImage;

	// Kept, because GameObject.Find no longer sees a step object once it is hidden.
	List<GameObject> mouses;
	List<GameObject> buttons;
	List<GameObject> arrows;
	List<GameObject> images;

	// Use this for initialization
	void Start () {
		mouses = Steps ("mouse");
		buttons = Steps ("btn");
		arrows = Steps ("arrow");
		images = Steps ("image");
	}
	
	// Update is called once per frame
	void Update () {
		Show (mouses, intMouse);
		Show (buttons, intButton);
		Show (arrows, intArrow);
		Show (images, intImage);
	}

	// Numbered from 1 until a name is missing.
	List<GameObject> Steps (string name){
		List<GameObject> list = new List<GameObject> ();
		for (GameObject go; (go = GameObject.Find (name + (list.Count + 1))) != null;)
			list.Add (go);
		return list;
	}

	// Only the current step's object shows; 0 shows none.
	void Show (List<GameObject> list, int step){
		for (int i = 0; i < list.Count; i++)
			list [i].SetActive (i + 1 == step);
	}

	public static void MaskOpacity (GameObject obj, float opacity, float time){
		iTween.FadeTo (obj, opacity, time);
	}
}
