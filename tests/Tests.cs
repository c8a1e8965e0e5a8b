using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep static state, so the tests stay in this one class and run one at a time.
public class Tests {
	public Tests () {
		Engine.Clear ();
		MainInit.flag_music = true;
		MainInit.flag_click_btn_music = Music_Controller.check_click_btnMusic = false;
		Stores_Click.check_beauty = Stores_Click.check_fashion = Stores_Click.check_shoes = Stores_Click.check_jewelry = false;
		Event_Day.check_day_2 = Event_Day.check_day_3 = Event_Day.check_day_4 = Event_Day.check_day_5 = false;
		Event_Day.keep_music = null;
	}

	static GameObject Make (string name, string tag = "Untagged", GameObject parent = null, params Type[] components) {
		GameObject go = new GameObject (name) { tag = tag };
		go.transform.parent = parent?.transform;
		foreach (Type t in components) go.AddComponent (t);
		return go;
	}

	static Spa_Control Spa () => Make ("GM", "GM").AddComponent<Spa_Control> ();
	static float Alpha (GameObject go) => go.GetComponent<SpriteRenderer> ().color.a;
	static string Shown (string names) => string.Join (" ", names.Split (' ').Where (n => GameObject.Find (n) != null));

	// A spa tool: a scripted child, with its sound, of the mouseN object that holds the Animator.
	static T Tool<T> (string mouse) where T : Component => Make ("tool", "Untagged", Make (mouse, "Untagged", null, typeof (Animator)), typeof (AudioSource)).AddComponent<T> ();
	static GameObject Touchable (string name, string tag) => Make (name, tag, null, typeof (SpriteRenderer), typeof (Collider2D), typeof (Rigidbody2D));
	static void Touch (Component tool, GameObject other) {
		tool.gameObject.SendMessage ("OnTriggerEnter2D", other.GetComponent<Collider2D> ());
		tool.gameObject.SendMessage ("OnTriggerStay2D", other.GetComponent<Collider2D> ());
	}

	static Button_Enable SpaButtons (Spa_Control gm, string name) {
		const string steps = "mouse1 mouse2 mouse3 mouse4 mouse5 btn1 btn2 btn3 btn4 btn5 arrow1 arrow2 arrow3 arrow4 arrow5 image1 image2 image3 image4 image5";
		foreach (string n in steps.Split (' ')) Make (n);
		Make ("lemon", "Untagged", null, typeof (Animator));
		Make ("normal_bnt", "Untagged", null, typeof (AudioSource));
		Make ("audio_btn4", "Untagged", null, typeof (AudioSource));
		Make ("mask2", "Untagged", null, typeof (SpriteRenderer));
		Button_Enable btn = GameObject.Find (name).AddComponent<Button_Enable> ();
		gm.intButton = btn.intMouse = btn.intArrow = btn.intImage = int.Parse (name[^1..]);
		Engine.Run (0.1f);
		btn.gameObject.SendMessage ("OnMouseDown");
		Engine.Run (0.1f);
		return btn;
	}

	[Fact]
	public void Btn4PlaysTheLemonThenOpensStep5 () {
		Spa_Control gm = Spa ();
		SpaButtons (gm, "btn4");
		Assert.Equal ("mouse4 arrow4 image4", Shown ("mouse4 btn4 arrow4 image4 btn5 image5"));
		Assert.Equal ("lemon1", GameObject.Find ("lemon").GetComponent<Animator> ().state);
		Assert.True (GameObject.Find ("normal_bnt").GetComponent<AudioSource> ().isPlaying);
		Assert.False (GameObject.Find ("audio_btn4").GetComponent<AudioSource> ().isPlaying);
		Engine.Run (0.4f);
		Assert.True (GameObject.Find ("audio_btn4").GetComponent<AudioSource> ().isPlaying);
		Engine.Run (4.4f);
		Assert.Equal ("mouse4 arrow4 image4", Shown ("mouse4 btn4 arrow4 image4 btn5 image5"));
		Engine.Run (0.7f);
		Assert.Equal ("btn5 image5", Shown ("mouse4 btn4 image4 btn5 image5"));
		Assert.Equal (0, Alpha (GameObject.Find ("mask2")));
	}

	[Fact]
	public void OtherSpaButtonsOnlyHandOnTheirStep () {
		Spa_Control gm = Spa ();
		SpaButtons (gm, "btn2");
		Engine.Run (6);
		Assert.Equal ("mouse2 arrow2 image2", Shown ("mouse2 arrow2 image2 btn5 image5"));
		Assert.Null (GameObject.Find ("lemon").GetComponent<Animator> ().state);
		Assert.Equal (1, Alpha (GameObject.Find ("mask2")));
	}

	[Fact]
	public void MaskIsRubbedAwayTouchByTouch () {
		Spa_Control gm = Spa ();
		gm.intMouse = 1;
		GameObject mask = Touchable ("mask1", "Untagged"), black = Make ("black", "Black1"), wrong = Touchable ("mask9", "Untagged");
		Mouse tool = Tool<Mouse> ("mouse1");
		tool.maskObj = mask;
		tool.countCollision = 4;
		tool.fromToFade = new Vector2 (1, 0);
		tool.intMouse = 2;
		Engine.Run (0.1f);
		Touch (tool, wrong);
		Engine.Run (0.6f);
		Assert.Equal (1, Alpha (mask));
		foreach (float alpha in new [] { 0.75f, 0.5f, 0.25f, 0f }) {
			Touch (tool, mask);
			Engine.Run (0.6f);
			Assert.Equal (alpha, Alpha (mask), 4);
		}
		Assert.False (mask.GetComponent<Collider2D> ().enabled);
		Assert.True (tool.GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (2, gm.intMouse);
		Assert.False (black.activeSelf);
	}

	[Fact]
	public void MaskStepCompletesOnce () {
		Spa_Control gm = Spa ();
		GameObject mask = Touchable ("mask", "Untagged");
		Mouse_Mask_Collision tool = Tool<Mouse_Mask_Collision> ("mouse9");
		tool.maskObj = mask;
		tool.countCollision = 1;
		tool.intMouse = 2;
		Engine.Run (0.1f);
		Touch (tool, mask);
		Engine.Run (0.1f);
		Assert.Equal (2, gm.intMouse);
		gm.intMouse = 3;
		Engine.Run (0.1f);
		Assert.Equal (3, gm.intMouse);
	}

	[Fact]
	public void Mouse7FadesTheRedDotsThenMask3 () {
		Spa ();
		GameObject mask = Touchable ("mask", "Untagged"), dot = Touchable ("dot", "Red_Dot"), mask3 = Touchable ("mask3", "Untagged");
		Mouse tool = Tool<Mouse> ("mouse7");
		tool.maskObj = mask;
		tool.countCollision = 1;
		Engine.Run (0.1f);
		Touch (tool, mask);
		Engine.Run (0.5f);
		Assert.Equal (1, Alpha (mask3));
		Engine.Run (0.4f);
		Assert.Equal (0, Alpha (dot));
		Assert.InRange (Alpha (mask3), 0.1f, 0.9f);
		Engine.Run (1);
		Assert.Equal (0, Alpha (mask3));
	}

	[Fact]
	public void EyebrowsArePluckedOneAtATime () {
		Spa_Control gm = Spa ();
		MouseEyebrows_collision tool = Tool<MouseEyebrows_collision> ("mouse6");
		tool.collisionName = "Eyebrow";
		tool.intMouse = 3;
		GameObject first = Touchable ("brow1", "Eyebrow"), second = Touchable ("brow2", "Eyebrow"), other = Touchable ("skin", "Skin");
		Animator animator = tool.transform.parent.GetComponent<Animator> ();
		Engine.Run (0.1f);
		Touch (tool, other);
		Assert.Null (animator.state);
		Touch (tool, first);
		Touch (tool, second);
		Assert.Equal ("Run", animator.state);
		Assert.True (tool.GetComponent<AudioSource> ().isPlaying);
		Assert.False (first.GetComponent<Collider2D> ().enabled);
		Assert.True (second.GetComponent<Collider2D> ().enabled);
		Assert.Equal (0.5f, first.GetComponent<Rigidbody2D> ().gravityScale);
		Engine.Run (1.1f);
		Assert.Equal ("Idle", animator.state);
		Assert.Equal (0, Alpha (first));
		Assert.Equal (0, gm.intMouse);
		Touch (tool, second);
		Engine.Run (1.1f);
		Assert.Equal (3, gm.intMouse);
		Assert.Empty (GameObject.FindGameObjectsWithTag ("Eyebrow"));
	}

	[Fact]
	public void RedDotsComeInOneAtATime () {
		Spa_Control gm = Spa ();
		Red_Dot tool = Tool<Red_Dot> ("mouse3");
		tool.collisionName = "Red_Dot";
		tool.intMouse = 4;
		GameObject first = Touchable ("dot1", "Red_Dot"), second = Touchable ("dot2", "Red_Dot");
		Engine.Run (0.1f);
		Assert.Equal (0, Alpha (first) + Alpha (second));
		Touch (tool, first);
		Engine.Run (0.7f);
		Assert.Equal (0, Alpha (first));
		Engine.Run (0.7f);
		Assert.Equal (1, Alpha (first));
		Assert.Equal (0, gm.intMouse);
		Touch (tool, second);
		Engine.Run (1.4f);
		Assert.Equal (4, gm.intMouse);
	}

	[Fact]
	public void MusicButtonPausesAndResumes () {
		Make ("main", "Untagged", null, typeof (MainInit));
		Click_Music music = Make ("btnMusic", "Untagged", null, typeof (Image)).AddComponent<Click_Music> ();
		music.btn_music_on = new Sprite ();
		music.btn_music_off = new Sprite ();
		Engine.Run (0.1f);
		foreach (bool off in new [] { true, false }) {
			music.gameObject.SendMessage ("OnMouseDown");
			Assert.Same (off ? music.btn_music_off : music.btn_music_on, music.GetComponent<Image> ().sprite);
			Engine.Run (0.02f);
			Assert.Equal (off, AudioListener.pause);
		}
	}

	[Fact]
	public void SoundButtonTurnsTheVolumeOffAndOn () {
		GameObject button = Make ("btnSound", "Untagged", null, typeof (Music_Controller));
		Engine.Run (0.1f);
		foreach (float volume in new [] { 0f, 1f }) {
			button.SendMessage ("OnMouseDown");
			Engine.Run (0.02f);
			Assert.Equal (volume, AudioListener.volume);
		}
	}

	static Stores_Click StoreMap () {
		foreach (string store in new [] { "Beauty", "Fashion", "Shoes", "Jewelry" }) Make (store, store, null, typeof (Button));
		foreach (string guide in new [] { "guide_B", "guide_F", "guide_S", "guide_J" }) Make (guide);
		Make ("music", "Main_Music", null, typeof (AudioSource));
		if (Event_Day.keep_music == null) Make ("keep_music", "Untagged", null, typeof (AudioSource));
		Stores_Click map = Make ("map", "Untagged", null, typeof (Event_Day)).AddComponent<Stores_Click> ();
		Engine.Run (0.5f);
		return map;
	}

	static string Open () => string.Concat (new [] { "Beauty", "Fashion", "Shoes", "Jewelry" }.Select (s => GameObject.Find (s).GetComponent<Button> ().enabled ? s[0] : '-'))
		+ string.Concat (new [] { "guide_B", "guide_F", "guide_S", "guide_J" }.Select (g => GameObject.Find (g).transform.localScale.x == 1 ? g[^1] : '-'));

	[Fact]
	public void StoreMapOpensOneStoreAtATime () {
		Stores_Click map = StoreMap ();
		Assert.Equal ("B---B---", Open ());
		foreach (var (store, level, open) in new [] { ("Beauty", "Spa", "-F---F--"), ("Fashion", "Fashion_Store", "--S---S-"), ("Shoes", "Shoes_Store", "---J---J"), ("Jewelry", "Jewelry_Store", "B---B---") }) {
			AudioSource music = Event_Day.keep_music.GetComponent<AudioSource> ();
			music.isPlaying = false;
			AudioListener.pause = true;
			map.gameObject.SendMessage (store);
			Assert.False (AudioListener.pause);
			Engine.Run (0.1f);
			Assert.Equal (level, Application.loadedLevelName);
			Assert.Null (GameObject.FindGameObjectWithTag ("Main_Music"));
			Assert.Equal (store != "Beauty", music.isPlaying);
			Assert.Contains (music.gameObject, Engine.objects);
			map = StoreMap ();
			Assert.Equal (open, Open ());
		}
		map.gameObject.SendMessage ("Button_Back");
		Engine.Run (0.1f);
		Assert.Equal ("Intro_2", Application.loadedLevelName);
	}

	[Theory]
	[InlineData (typeof (Even_Show), "btnNext_E", "E", -0.96f, -0.8f, "FTTF")]
	[InlineData (typeof (Sport_Show), "btnNext_S", "S", 0.535f, 0.54f, "TFFT")]
	public void ShowPlacesTheItemsThenGoesBackToTheStores (Type show, string next, string kind, float makeupX, float itemX, string days) {
		Event_Day.check_day_2 = Event_Day.check_day_4 = true;
		GameObject[] items = new [] { "Makeup", "Hair_" + kind + "_Show", "Fashion_" + kind + "_Show", "Shoes_" + kind + "_Show", "Jewelry_" + kind + "_Show" }.Select (t => Make (t, t)).ToArray ();
		GameObject music = Make ("music", "Music");
		UnityEngine.Object.DontDestroyOnLoad (music);
		GameObject other = Make ("btnOther", "Untagged", null, show), button = Make (next, "Untagged", null, show);
		Engine.Run (0.1f);
		Assert.Equal (makeupX, items[0].transform.localPosition.x);
		Assert.All (items.Skip (1), item => Assert.Equal (itemX, item.transform.localPosition.x));
		other.SendMessage ("OnMouseDown");
		Engine.Run (0.1f);
		Assert.Null (Application.loadedLevelName);
		Assert.Equal (6, GameObject.FindGameObjectsWithTag ("Music").Length + items.Count (i => GameObject.Find (i.name) != null));
		button.SendMessage ("OnMouseDown");
		Engine.Run (0.1f);
		Assert.Equal ("Stores", Application.loadedLevelName);
		Assert.Empty (GameObject.FindGameObjectsWithTag ("Music"));
		Assert.Equal (days, string.Concat (new [] { Event_Day.check_day_2, Event_Day.check_day_3, Event_Day.check_day_4, Event_Day.check_day_5 }.Select (d => d ? 'T' : 'F')));
	}

	[Fact]
	public void RoomIntroShowsTheButtonAndStarts () {
		GameObject show = Make ("btnShow"), panel = Make ("panel"), sound = Make ("Au_Button", "Untagged", null, typeof (AudioSource));
		GameObject start = Make ("btnStart", "Untagged", panel, typeof (Room_Show));
		Engine.Run (1.9f);
		Assert.Equal (1, show.transform.localScale.x);
		Engine.Run (0.2f);
		Assert.Equal (0.3f, show.transform.localScale.x);
		start.SendMessage ("OnMouseDown");
		Assert.False (panel.activeSelf);
		Assert.True (sound.GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void PressEffectShrinksAndComesBack () {
		GameObject button = Make ("btn", "Untagged", null, typeof (Collider2D), typeof (effects_btn));
		Engine.Run (0.1f);
		button.SendMessage ("OnMouseDown");
		Assert.Equal ("(0.5, 0.5, 0)", button.transform.localScale.ToString ());
		Engine.Run (0.1f);
		Assert.Equal ("(1, 1, 1)", button.transform.localScale.ToString ());
	}

	[Fact]
	public void MoreGamesOpensTheAddressFromTheScript () {
		more link = Make ("btnMore").AddComponent<more> ();
		link.URL = "http://inspector.example/";
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		Engine.Run (0.1f);
		link.gameObject.SendMessage ("OnMouseDown");
		Assert.Matches (@"^URL opened: http://redirect\.gamestudio\.example/[^ ]+&device=UNITY_ANDROID\s*$", output.ToString ());
	}
}
