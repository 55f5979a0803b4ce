// Stand-in for the Flurry analytics plugin: keeps the event names in order and writes a line.
using System.Collections.Generic;

public static class FlurryManager
{
	public static readonly List<string> events = new List<string>();

	public static void SendFlurryEventUnity(string eventName) => StandIns.Keep(events, eventName);
}
