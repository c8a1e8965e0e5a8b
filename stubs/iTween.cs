// Stand-in for the iTween plug-in, which is not on this machine: FadeTo and ScaleFrom only, run as a
// component that the engine stand-in's frames move on and that removes itself when done.
using UnityEngine;

public class iTween : MonoBehaviour {
	SpriteRenderer sprite;
	float fromAlpha, toAlpha;
	Vector3 fromScale, toScale;
	int frames, length;

	public static void FadeTo (GameObject target, float alpha, float time) {
		SpriteRenderer sprite = target.GetComponent<SpriteRenderer> ();
		if (sprite == null) return;
		iTween tween = Add (target, time);
		tween.sprite = sprite;
		tween.fromAlpha = sprite.color.a;
		tween.toAlpha = alpha;
		tween.Update ();
	}

	public static void ScaleFrom (GameObject target, Vector3 scale, float time) {
		iTween tween = Add (target, time);
		tween.fromScale = scale;
		tween.toScale = target.transform.localScale;
		tween.Update ();
	}

	static iTween Add (GameObject target, float time) {
		iTween tween = target.AddComponent<iTween> ();
		tween.length = Engine.Frames (time);
		return tween;
	}

	void Update () {
		float k = frames >= length ? 1 : (float)frames / length;
		frames++;
		if (sprite != null) {
			Color c = sprite.color;
			sprite.color = new Color (c.r, c.g, c.b, fromAlpha + (toAlpha - fromAlpha) * k);
		} else transform.localScale = Vector3.Lerp (fromScale, toScale, k);
		if (k == 1) Destroy (this);
	}
}
