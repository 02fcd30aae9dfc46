// Stand-in for the app store's billing service: no store is reached, and every purchase or restore
// is answered unpaid. Only a test's own call may make it answer paid.
using System;

public static class Billing
{
	internal static bool paidInTest;

	public static void Purchase(string productId, Action<bool> onPaid)
	{
		Answer("purchase " + productId, onPaid);
	}

	public static void Restore(string productId, Action<bool> onPaid)
	{
		Answer("restore " + productId, onPaid);
	}

	static void Answer(string request, Action<bool> onPaid)
	{
		Console.WriteLine("[billing] " + request + (paidInTest ? ": paid" : ": not paid"));
		onPaid(paidInTest);
	}
}
