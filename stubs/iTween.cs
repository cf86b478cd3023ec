// Stand-in for the iTween animation library (outside code that no registry serves): a small
// working replacement for MoveTo, RotateTo and ValueTo. Each tween is a component on its target
// that moves the value linearly in scaled game time, sets the exact end value in its last frame and
// then removes itself.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind, onUpdate;
	float time, elapsed;
	Vector3 from, to;
	bool ints;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	// An axis that is not given keeps its value.
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, "move", args, target.transform.position, To(target.transform.position, args));
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, "rotate", args, target.transform.eulerAngles, To(target.transform.eulerAngles, args));
	}

	// The onUpdate method of the target gets each value: an int when from and to are ints.
	public static void ValueTo(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, "value " + args["onUpdate"], args, new Vector3(Number(args["from"]), 0, 0), new Vector3(Number(args["to"]), 0, 0));
		tween.onUpdate = (string)args["onUpdate"];
		tween.ints = args["from"] is int && args["to"] is int;
	}

	static Vector3 To(Vector3 start, Hashtable args)
	{
		return new Vector3(args.ContainsKey("x") ? Number(args["x"]) : start.x, args.ContainsKey("y") ? Number(args["y"]) : start.y, args.ContainsKey("z") ? Number(args["z"]) : start.z);
	}

	static float Number(object value)
	{
		return Convert.ToSingle(value);
	}

	// A new tween of the same kind replaces the running one.
	static iTween Launch(GameObject target, string kind, Hashtable args, Vector3 from, Vector3 to)
	{
		foreach (iTween running in target.GetComponents(typeof(iTween)))
			if (running.kind == kind)
				Destroy(running);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.time = Number(args["time"]);
		tween.from = from;
		tween.to = to;
		return tween;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float part = Mathf.Clamp(elapsed / time, 0, 1);
		Vector3 value = part == 1 ? to : from + (to - from) * part;
		if (kind == "move")
			transform.position = value;
		else if (kind == "rotate")
			transform.eulerAngles = value;
		else
			gameObject.SendMessage(onUpdate, ints ? (object)(int)value.x : value.x);
		if (part == 1)
			Destroy(this);
	}
}
