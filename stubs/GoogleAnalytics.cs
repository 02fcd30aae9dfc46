// Stand-in for the analytics service: nothing is sent; each call prints one line.
using System;

public static class GoogleAnalytics
{
	public static void LogScreenView(string screen)
	{
		Console.WriteLine("[analytics] screen " + screen);
	}

	public static void LogEvent(string category, string action, string label, long value)
	{
		Console.WriteLine("[analytics] event " + category + "/" + action + "/" + label + "/" + value);
	}
}
