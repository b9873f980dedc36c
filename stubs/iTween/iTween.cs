// Stand-in for the iTween plug-in (not the plug-in): a tween adds the iTween component to its
// target and leaves the target at the tween's end scale; the easing itself is rendering.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	// Keys are read case-insensitively ("Time" or "time").
	static float Read(Hashtable args, string key, float fallback)
	{
		foreach (DictionaryEntry entry in args)
			if (string.Equals((string)entry.Key, key, StringComparison.OrdinalIgnoreCase)) return Convert.ToSingle(entry.Value);
		return fallback;
	}

	// Ends at the scale given.
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		target.AddComponent<iTween>();
		Vector3 scale = target.transform.localScale;
		target.transform.localScale = new Vector3(Read(args, "x", scale.x), Read(args, "y", scale.y), Read(args, "z", scale.z));
	}

	// Starts from the scale given and ends at the target's own scale.
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		target.AddComponent<iTween>();
	}
}
