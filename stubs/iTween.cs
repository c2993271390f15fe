// Stand-in for the iTween plug-in, which no package registry serves: only the calls that the
// game's scripts make. There are no tweens here: each call sets its end value at once.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum EaseType { linear, easeInOutQuad }

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	// "position" as a Transform or a Vector3, or "x" alone, local with "islocal".
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		if (args["position"] is Transform)
			t.position = ((Transform)args["position"]).position;
		else if (args["position"] is Vector3)
			t.position = (Vector3)args["position"];
		if (args.Contains("x"))
		{
			float x = Convert.ToSingle(args["x"]);
			if (args.Contains("islocal"))
				t.localPosition = new Vector3(x, t.localPosition.y, t.localPosition.z);
			else
				t.position = new Vector3(x, t.position.y, t.position.z);
		}
	}

	// "y" only: the turn about the y axis.
	public static void RotateTo(GameObject target, Hashtable args)
	{
		Vector3 e = target.transform.localEulerAngles;
		target.transform.localRotation = Quaternion.Euler(e.x, Convert.ToSingle(args["y"]), e.z);
	}
}
