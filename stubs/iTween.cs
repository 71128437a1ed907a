// Stand-in for the iTween animation library, which cannot be had here, written from the game's
// calls. A tween is a component on its target that moves or turns it over "time" seconds after
// "delay", linearly whatever the ease type; one that does not loop ends on exactly its end value,
// then sends "oncomplete" to "oncompletetarget" (or to its own object).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }
	public enum LoopType { none, loop, pingpong }

	Hashtable args;
	Func<Transform, Action<float>> make;
	Action<float> apply;
	float elapsed;

	public static Hashtable Hash(params object[] pairs)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < pairs.Length; i += 2) h[pairs[i]] = pairs[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Add(target, args, t => Move(t, V(args, "position", t.position)));
	}

	public static void MoveAdd(GameObject target, Hashtable args)
	{
		Add(target, args, t => Move(t, t.position + V(args, "amount", Vector3.zero)));
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Add(target, args, t => Turn(t, t.eulerAngles, Nearest(t.eulerAngles, V(args, "rotation", t.eulerAngles))));
	}

	public static void RotateAdd(GameObject target, Hashtable args)
	{
		Add(target, args, t => Turn(t, t.eulerAngles, t.eulerAngles + V(args, "amount", Vector3.zero)));
	}

	public static void RotateBy(GameObject target, Hashtable args)
	{
		RotateAdd(target, args);
	}

	public static void RotateFrom(GameObject target, Hashtable args)
	{
		Add(target, args, t => Turn(t, V(args, "rotation", t.eulerAngles), t.eulerAngles));
	}

	public static void Stop(GameObject target)
	{
		foreach (var tween in target.GetComponents<iTween>()) Destroy(tween);
	}

	static void Add(GameObject target, Hashtable args, Func<Transform, Action<float>> make)
	{
		var tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.make = make;
	}

	/// <summary>The value under key, or the default with the "x", "y" and "z" keys put in its place.</summary>
	static Vector3 V(Hashtable args, string key, Vector3 v)
	{
		if (args[key] is Vector3) return (Vector3)args[key];
		if (args.ContainsKey("x")) v.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) v.y = Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z")) v.z = Convert.ToSingle(args["z"]);
		return v;
	}

	static float F(Hashtable args, string key)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0;
	}

	static Vector3 Lerp(Vector3 a, Vector3 b, float f)
	{
		return f >= 1 ? b : a + (b - a) * f;
	}

	static Action<float> Move(Transform t, Vector3 to)
	{
		Vector3 from = t.position;
		return f => t.position = Lerp(from, to, f);
	}

	static Action<float> Turn(Transform t, Vector3 from, Vector3 to)
	{
		return f => t.rotation = Quaternion.Euler(Lerp(from, to, f));
	}

	/// <summary>The target angles brought within half a turn of the start, so RotateTo takes the short way.</summary>
	static Vector3 Nearest(Vector3 from, Vector3 to)
	{
		Func<float, float, float> near = (a, b) => a + ((b - a) % 360 + 540) % 360 - 180;
		return new Vector3(near(from.x, to.x), near(from.y, to.y), near(from.z, to.z));
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = F(args, "delay"), time = F(args, "time");
		if (elapsed < delay) return;
		if (apply == null) apply = make(transform);
		string loop = Convert.ToString(args["looptype"]);
		float f = time <= 0 ? 1 : (elapsed - delay) / time;
		if (loop == "loop") f %= 1;
		else if (loop == "pingpong") f = 1 - Math.Abs(f % 2 - 1);
		apply(Math.Min(f, 1));
		if (f < 1 || loop == "loop" || loop == "pingpong") return;
		Destroy(this);
		if (args.ContainsKey("oncomplete"))
			((GameObject)args["oncompletetarget"] ?? gameObject).SendMessage((string)args["oncomplete"]);
	}
}
