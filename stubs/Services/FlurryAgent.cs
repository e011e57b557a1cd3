// Stand-in for the Flurry analytics plugin: sessions and events are written to standard output.
using System;

public class FlurryAgent
{
	public static readonly FlurryAgent Instance = new FlurryAgent();

	public void onStartSession(string apiKey)
	{
		Console.WriteLine("Flurry: session started (" + apiKey + ")");
	}

	public void onEndSession()
	{
		Console.WriteLine("Flurry: session ended");
	}

	public void logEvent(string eventName)
	{
		Console.WriteLine("Flurry event: " + eventName);
	}
}
