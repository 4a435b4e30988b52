// Stand-in for iTween, the tweening plug-in: each call adds an iTween component to the target that
// moves one value from its start to its end over "time" after "delay", then removes itself. The
// curve is plain interpolation whatever the ease type.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeOutBack, easeInBack, easeOutSine, easeInSine }

	Hashtable args;
	string kind;
	float elapsed;
	bool begun;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	/// <summary>Calls "onupdate" on "onupdatetarget" each frame with the value between "from" and "to", an int when "from" is one.</summary>
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }
	/// <summary>Punch and shake swing the scale by "amount" and end at the start scale.</summary>
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, "shake", args); }
	public static void ShakeScale(GameObject target, Hashtable args) { Launch(target, "shake", args); }

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	float Number(string key, float fallback) { return args.Contains(key) ? Convert.ToSingle(args[key]) : fallback; }
	Vector3 Axes(Vector3 v) { return new Vector3(Number("x", v.x), Number("y", v.y), Number("z", v.z)); }
	bool local { get { return args.Contains("islocal") && (bool)args["islocal"]; } }

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Number("delay", 0), duration = Number("time", 1);
		if (elapsed < delay) return;
		if (!begun)
		{
			begun = true;
			switch (kind)
			{
				case "move": from = local ? transform.localPosition : transform.position; to = Axes(from); break;
				case "rotate": from = transform.euler; to = Axes(from); break;
				case "scale": from = transform.localScale; to = args.Contains("scale") ? (Vector3)args["scale"] : Axes(from); break;
				case "shake": from = transform.localScale; to = (Vector3)args["amount"]; break;
				case "value": from = new Vector3(Number("from", 0), 0, 0); to = new Vector3(Number("to", 0), 0, 0); break;
			}
		}
		float t = duration <= 0 ? 1 : Math.Min(1, (elapsed - delay) / duration);
		Vector3 now = from + (to - from) * t;
		switch (kind)
		{
			case "move": if (local) transform.localPosition = now; else transform.position = now; break;
			case "rotate": transform.euler = now; break;
			case "scale": transform.localScale = now; break;
			case "shake": transform.localScale = from + to * ((float)Math.Sin(t * Math.PI * 6) * (1 - t)); break;
			case "value": Message("onupdate", "onupdatetarget", t >= 1 ? args["to"] : args["from"] is int ? (object)(int)now.x : now.x); break;
		}
		if (t >= 1)
		{
			Message("oncomplete", "oncompletetarget");
			Destroy(this);
			enabled = false;
		}
	}

	void Message(string key, string targetKey, params object[] values)
	{
		if (!args.Contains(key)) return;
		GameObject target = args.Contains(targetKey) ? (GameObject)args[targetKey] : gameObject;
		Host.Send(target, (string)args[key], values);
	}
}
