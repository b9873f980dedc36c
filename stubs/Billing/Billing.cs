// Stand-in for the billing service (not the service): takes a purchase request and answers
// unpaid; it logs and calls nothing back. Only a test's own call to Pay completes a request.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Billing
{
	static readonly Dictionary<string, Action<string>> requests = new Dictionary<string, Action<string>>();

	public static void Purchase(string itemKey, Action<string> onPaid)
	{
		requests[itemKey] = onPaid;
		Debug.Log("Purchase " + itemKey + ": unpaid");
	}

	public static void Pay(string itemKey)
	{
		Action<string> onPaid;
		if (requests.TryGetValue(itemKey, out onPaid))
		{
			requests.Remove(itemKey);
			onPaid(itemKey);
		}
	}

	internal static void Clear() { requests.Clear(); }
}
