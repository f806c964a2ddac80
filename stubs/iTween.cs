// Stand-in for the iTween library: Hash, and MoveTo, which moves an object's x to the given value
// over the given time in game time with the elastic in-out ease, then sends oncomplete to
// oncompletetarget.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInOutElastic }

	Hashtable args;
	float from;
	float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		target.AddComponent<iTween>().args = args;
	}

	void Start()
	{
		from = transform.position.x;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = Math.Min(elapsed / (float)args["time"], 1);
		Vector3 position = transform.position;
		position.x = from + ((float)args["x"] - from) * EaseInOutElastic(t);
		transform.position = position;
		if (t < 1)
			return;
		Destroy(this);
		if (args["oncomplete"] != null)
			((GameObject)args["oncompletetarget"]).SendMessage((string)args["oncomplete"]);
	}

	static float EaseInOutElastic(float t)
	{
		if (t <= 0 || t >= 1)
			return t <= 0 ? 0 : 1;
		double wave = Math.Sin((20 * t - 11.125) * 2 * Math.PI / 4.5);
		return (float)(t < 0.5 ? -Math.Pow(2, 20 * t - 10) * wave / 2 : Math.Pow(2, 10 - 20 * t) * wave / 2 + 1);
	}
}
