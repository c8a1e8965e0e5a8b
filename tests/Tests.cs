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
		Stores_Click.check_beauty = Stores_Click.check_fashion = Stores_Click.check_shoes = Stores_Click.check_jewelry = false;
		Event_Day.check_day_2 = Event_Day.check_day_3 = Event_Day.check_day_4 = Event_Day.check_day_5 = false;
		Event_Day.keep_music = null;
	}

	static GameObject Make (string name, string tag, params Type[] components) {
		GameObject go = new GameObject (name) { tag = tag };
		foreach (Type t in components) go.AddComponent (t);
		return go;
	}

	static GameObject Make (string name, params Type[] components) => Make (name, "Untagged", components);
	static Spa_Control Spa () => Make ("GM", "GM").AddComponent<Spa_Control> ();
	static float Alpha (GameObject go) => go.GetComponent<SpriteRenderer> ().color.a;
	static string Shown (string names) => string.Join (" ", names.Split (' ').Where (n => GameObject.Find (n) != null));
	static GameObject Touchable (string name, string tag = "Untagged") => Make (name, tag, typeof (SpriteRenderer), typeof (Collider2D), typeof (Rigidbody2D));

	// A spa tool: a scripted child, with its sound, of the mouseN object that holds the Animator.
	static T Tool<T> (string mouse) where T : Component {
		GameObject tool = Make ("tool", typeof (AudioSource));
		tool.transform.parent = Make (mouse, typeof (Animator)).transform;
		return tool.AddComponent<T> ();
	}

	static void Touch (Component tool, GameObject other) {
		tool.gameObject.SendMessage ("OnTriggerEnter2D", other.GetComponent<Collider2D> ());
		tool.gameObject.SendMessage ("OnTriggerStay2D", other.GetComponent<Collider2D> ());
	}

	static Spa_Control ClickSpaButton (int step) {
		Spa_Control gm = Spa ();
		foreach (string kind in new [] { "mouse", "btn", "arrow", "image" })
			for (int i = 1; i <= 5; i++) Make (kind + i);
		Make ("lemon", typeof (Animator));
		Make ("normal_bnt", typeof (AudioSource));
		Make ("audio_btn4", typeof (AudioSource));
		Make ("mask2", typeof (SpriteRenderer));
		Button_Enable btn = GameObject.Find ("btn" + step).AddComponent<Button_Enable> ();
		gm.intButton = btn.intMouse = btn.intArrow = btn.intImage = step;
		Engine.Run (0.1f);
		btn.gameObject.SendMessage ("OnMouseDown");
		Engine.Run (0.1f);
		return gm;
	}

	[Fact]
	public void Btn4PlaysTheLemonThenOpensStep5 () {
		ClickSpaButton (4);
		Assert.Equal ("mouse4 arrow4 image4", Shown ("mouse4 btn4 arrow4 image4 btn5 image5"));
		Assert.Equal ("lemon1", GameObject.Find ("lemon").GetComponent<Animator> ().state);
		Assert.True (GameObject.Find ("normal_bnt").GetComponent<AudioSource> ().isPlaying);
		AudioSource audio4 = GameObject.Find ("audio_btn4").GetComponent<AudioSource> ();
		Assert.False (audio4.isPlaying);
		Engine.Run (0.4f);
		Assert.True (audio4.isPlaying);
		Engine.Run (5.1f);
		Assert.Equal ("btn5 image5", Shown ("mouse4 btn4 image4 btn5 image5"));
		Assert.Equal (0, Alpha (GameObject.Find ("mask2")));
	}

	[Fact]
	public void OtherSpaButtonsOnlyHandOnTheirStep () {
		ClickSpaButton (2);
		Engine.Run (6);
		Assert.Equal ("mouse2 arrow2 image2", Shown ("mouse2 arrow2 image2 btn5 image5"));
		Assert.Null (GameObject.Find ("lemon").GetComponent<Animator> ().state);
	}

	[Fact]
	public void MaskIsRubbedAwayTouchByTouch () {
		Spa_Control gm = Spa ();
		gm.intMouse = 1;
		GameObject mask = Touchable ("mask1"), black = Make ("black", "Black1");
		Mouse tool = Tool<Mouse> ("mouse1");
		tool.maskObj = mask;
		tool.countCollision = 4;
		tool.fromToFade = new Vector2 (1, 0);
		tool.intMouse = 2;
		Engine.Run (0.1f);
		Touch (tool, Touchable ("mask9"));
		foreach (float alpha in new [] { 1, 0.75f, 0.5f, 0.25f, 0 }) {
			Engine.Run (0.6f);
			Assert.Equal (alpha, Alpha (mask), 4);
			Touch (tool, mask);
		}
		Assert.False (mask.GetComponent<Collider2D> ().enabled);
		Assert.True (tool.GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (2, gm.intMouse);
		Assert.False (black.activeSelf);
	}

	[Fact]
	public void Mouse7FadesTheRedDotsThenMask3AndCompletesOnce () {
		Spa_Control gm = Spa ();
		GameObject mask = Touchable ("mask"), dot = Touchable ("dot", "Red_Dot"), mask3 = Touchable ("mask3");
		Mouse tool = Tool<Mouse> ("mouse7");
		tool.maskObj = mask;
		tool.countCollision = 1;
		tool.intMouse = 8;
		Engine.Run (0.1f);
		Touch (tool, mask);
		Engine.Run (0.5f);
		Assert.Equal (1, Alpha (mask3));
		gm.intMouse = 0;
		Engine.Run (0.4f);
		Assert.Equal (0, Alpha (dot));
		Assert.InRange (Alpha (mask3), 0.1f, 0.9f);
		Engine.Run (1);
		Assert.Equal (0, Alpha (mask3));
		Assert.Equal (0, gm.intMouse);
	}

	[Fact]
	public void EyebrowsArePluckedOneAtATime () {
		Spa_Control gm = Spa ();
		MouseEyebrows_collision tool = Tool<MouseEyebrows_collision> ("mouse6");
		tool.collisionName = "Eyebrow";
		tool.intMouse = 3;
		GameObject first = Touchable ("brow1", "Eyebrow"), second = Touchable ("brow2", "Eyebrow");
		Animator animator = tool.GetComponentInParent<Animator> ();
		Engine.Run (0.1f);
		Touch (tool, Touchable ("skin", "Skin"));
		Assert.Null (animator.state);
		Touch (tool, first);
		Touch (tool, second);
		Assert.Equal ("Run", animator.state);
		Assert.True (tool.GetComponent<AudioSource> ().isPlaying);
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
		gm.intMouse = 0;
		Engine.Run (0.1f);
		Assert.Equal (0, gm.intMouse);
	}

	// Two clicks on a button, each followed by a frame.
	static void ClickTwice (GameObject button, Action<bool> afterClick) {
		Engine.Run (0.1f);
		foreach (bool first in new [] { true, false }) {
			button.SendMessage ("OnMouseDown");
			Engine.Run (0.02f);
			afterClick (first);
		}
	}

	[Fact]
	public void MusicButtonPausesAndResumes () {
		Make ("main", typeof (MainInit));
		Click_Music music = Make ("btnMusic", typeof (Image)).AddComponent<Click_Music> ();
		music.btn_music_on = new Sprite ();
		music.btn_music_off = new Sprite ();
		ClickTwice (music.gameObject, off => {
			Assert.Same (off ? music.btn_music_off : music.btn_music_on, music.GetComponent<Image> ().sprite);
			Assert.Equal (off, AudioListener.pause);
		});
	}

	[Fact]
	public void SoundButtonTurnsTheVolumeOffAndOn () {
		ClickTwice (Make ("btnSound", typeof (Music_Controller)), off => Assert.Equal (off ? 0 : 1, AudioListener.volume));
	}

	static Stores_Click StoreMap () {
		foreach (string store in new [] { "Beauty", "Fashion", "Shoes", "Jewelry" }) Make (store, store, typeof (Button));
		// The guides start hidden; the open store's shows.
		foreach (string guide in new [] { "guide_B", "guide_F", "guide_S", "guide_J" }) Make (guide).transform.localScale = new Vector3 ();
		Make ("music", "Main_Music", typeof (AudioSource));
		if (Event_Day.keep_music == null) Make ("keep_music", typeof (AudioSource));
		Stores_Click map = Make ("map", typeof (Event_Day)).AddComponent<Stores_Click> ();
		Engine.Run (0.5f);
		return map;
	}

	// Which stores' buttons are enabled, then which guides show.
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
		GameObject[] items = new [] { "Makeup", "Hair_", "Fashion_", "Shoes_", "Jewelry_" }.Select (t => t == "Makeup" ? t : t + kind + "_Show").Select (t => Make (t, t)).ToArray ();
		// What the shows dress and play is kept across loads, so only the scripts can remove it.
		foreach (GameObject kept in items.Append (Make ("music", "Music"))) UnityEngine.Object.DontDestroyOnLoad (kept);
		GameObject other = Make ("btnOther", show), button = Make (next, show);
		Engine.Run (0.1f);
		Assert.Equal (makeupX, items[0].transform.localPosition.x);
		Assert.All (items.Skip (1), item => Assert.Equal (itemX, item.transform.localPosition.x));
		other.SendMessage ("OnMouseDown");
		Engine.Run (0.1f);
		Assert.Equal (8, Engine.objects.Count);
		button.SendMessage ("OnMouseDown");
		Engine.Run (0.1f);
		Assert.Equal ("Stores", Application.loadedLevelName);
		Assert.Empty (Engine.objects);
		Assert.Equal (days, string.Concat (new [] { Event_Day.check_day_2, Event_Day.check_day_3, Event_Day.check_day_4, Event_Day.check_day_5 }.Select (d => d ? 'T' : 'F')));
	}

	[Fact]
	public void RoomIntroShowsTheButtonAndStarts () {
		GameObject show = Make ("btnShow"), panel = Make ("panel"), start = Make ("btnStart", typeof (Room_Show));
		start.transform.parent = panel.transform;
		AudioSource sound = Make ("Au_Button", typeof (AudioSource)).GetComponent<AudioSource> ();
		Engine.Run (1.9f);
		Assert.Equal (1, show.transform.localScale.x);
		Engine.Run (0.2f);
		Assert.Equal (0.3f, show.transform.localScale.x);
		start.SendMessage ("OnMouseDown");
		Assert.False (panel.activeSelf);
		Assert.True (sound.isPlaying);
	}

	[Fact]
	public void PressEffectShrinksAndComesBack () {
		GameObject button = Make ("btn", typeof (Collider2D), typeof (effects_btn));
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
