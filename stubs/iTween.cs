// Stand-in for iTween, the tween plug-in: a small working replacement with only the calls the scripts make.
// Each call adds a tween component to its target that moves, scales or fades (the SpriteRenderer's alpha) it over time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBack }
	public enum LoopType { none, pingPong }

	public static Hashtable Hash (params object[] args)
	{
		Hashtable h = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2)
			h [args [i]] = args [i + 1];
		return h;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Add (target, args, 0, 0); }
	public static void MoveFrom (GameObject target, Hashtable args) { Add (target, args, 0, 1); }
	public static void MoveBy (GameObject target, Hashtable args) { Add (target, args, 0, 2); }
	public static void ScaleTo (GameObject target, Hashtable args) { Add (target, args, 1, 0); }
	public static void ScaleFrom (GameObject target, Hashtable args) { Add (target, args, 1, 1); }
	public static void FadeTo (GameObject target, Hashtable args) { Add (target, args, 2, 0); }
	public static void FadeFrom (GameObject target, Hashtable args) { Add (target, args, 2, 1); }

	// kind: 0 position, 1 scale, 2 alpha (in x); mode: 0 to, 1 from, 2 by
	static void Add (GameObject target, Hashtable args, int kind, int mode)
	{
		iTween t = target.AddComponent<iTween> ();
		t.kind = kind;
		Vector3 now = t.Value;
		Vector3 given = mode == 2 ? new Vector3 (0f, 0f, 0f) : now;
		// Fades read the key "a", while iTween's FadeTo reads "alpha" or "amount".
		given = kind == 2 ? new Vector3 (Get (args, "a", given.x), 0f, 0f)
			: new Vector3 (Get (args, "x", given.x), Get (args, "y", given.y), Get (args, "z", given.z));
		t.from = mode == 1 ? given : now;
		t.to = mode == 0 ? given : mode == 1 ? now : now + given;
		if (mode == 1)
			t.Value = given;
		t.time = Get (args, "time", 1f);
		t.delay = Get (args, "delay", 0f);
		// With no easetype the tween is linear, while iTween's default ease is easeOutExpo.
		t.ease = args.ContainsKey ("easetype") ? (EaseType)args ["easetype"] : EaseType.linear;
		t.loop = args.ContainsKey ("looptype") ? (LoopType)args ["looptype"] : LoopType.none;
		t.oncomplete = (string)args ["oncomplete"];
		t.oncompletetarget = args.ContainsKey ("oncompletetarget") ? (GameObject)args ["oncompletetarget"] : target;
	}

	static float Get (Hashtable args, string key, float value)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : value;
	}

	Vector3 Value {
		get {
			if (kind == 2)
				return new Vector3 (gameObject.GetComponent<SpriteRenderer> ().color.a, 0f, 0f);
			return kind == 0 ? transform.position : transform.localScale;
		}
		set {
			if (kind == 2)
				gameObject.GetComponent<SpriteRenderer> ().color.a = value.x;
			else if (kind == 0)
				transform.position = value;
			else
				transform.localScale = value;
		}
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		float p = Math.Min (1f, (elapsed - delay) / time);
		if (ease == EaseType.easeOutBack)
			p = (p - 1f) * (p - 1f) * (2.70158f * (p - 1f) + 1.70158f) + 1f;
		Value = from + (to - from) * p;
		if (elapsed - delay < time)
			return;
		if (loop == LoopType.pingPong) {
			Vector3 end = to;
			to = from;
			from = end;
			elapsed = delay;
			return;
		}
		Destroy (this);
		if (oncomplete != null)
			oncompletetarget.SendMessage (oncomplete);
	}

	int kind;
	Vector3 from, to;
	float time, delay, elapsed;
	EaseType ease;
	LoopType loop;
	string oncomplete;
	GameObject oncompletetarget;
}
