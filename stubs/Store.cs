// Stand-in for the app store's billing service, which can't be had here: nothing is paid, so every
// purchase fails. Only a test's own call may set NextAnswer; no setting, start or example does.
using System;
using System.Collections.Generic;

//-----------------------------------------------------------------------------
public enum StoreAnswer
{
	Paid,
	Failed,
	Canceled,
}
//-----------------------------------------------------------------------------
public static class Store
{
	// The answer to the next purchase only; after it the store answers Failed again.
	public static StoreAnswer NextAnswer = StoreAnswer.Failed;
	private static HashSet<string> owned = new HashSet<string>();
	//-----------------------------------------------------------------------------
	public static void Buy(string productId, Action<StoreAnswer> answer)
	{
		StoreAnswer given = NextAnswer;
		NextAnswer = StoreAnswer.Failed;
		if (given == StoreAnswer.Paid)
		{
			owned.Add(productId);
		}
		answer(given);
	}
	//-----------------------------------------------------------------------------
	// Paid for in this run.
	public static bool IsOwned(string productId)
	{
		return owned.Contains(productId);
	}
}
