// Stand-in for the app store's billing service: no store is reached, and every purchase or restore
// is answered unpaid. Only a test's own call may make it answer paid.
using System;

public static class Billing
{
	internal static bool paidInTest;

	public static void Purchase(string productId, Action<bool> onPaid)
	{
		Console.WriteLine("[billing] purchase " + productId + (paidInTest ? ": paid" : ": not paid"));
		onPaid(paidInTest);
	}

	public static void Restore(string productId, Action<bool> onPaid)
	{
		Console.WriteLine("[billing] restore " + productId + (paidInTest ? ": paid" : ": not paid"));
		onPaid(paidInTest);
	}
}
