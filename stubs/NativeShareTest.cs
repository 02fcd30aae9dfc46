// Stand-in for the device's native share sheet: nothing is shared; OnShare prints one line.
using System;

public class NativeShareTest
{
	public static readonly NativeShareTest Instance = new NativeShareTest();

	public void OnShare()
	{
		Console.WriteLine("[share] native share opened");
	}
}
