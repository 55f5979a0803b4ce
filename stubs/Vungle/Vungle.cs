// Stand-in for the Vungle plugin (not rebuilt): after init an ad counts as cached, and a handler added
// then is told so; an ad plays at once and raises onAdEndedEvent.
using System;
using System.Collections.Generic;

public static class Vungle
{
	public static readonly List<string> calls = new List<string>();
	private static bool cached;
	private static Action cachedHandlers, endedHandlers;

	public static event Action onCachedAdAvailableEvent
	{
		add
		{
			cachedHandlers += value;
			if (cached) value();
		}
		remove => cachedHandlers -= value;
	}

	public static event Action onAdEndedEvent
	{
		add => endedHandlers += value;
		remove => endedHandlers -= value;
	}

	public static void init(string androidAppId, string iosAppId)
	{
		cached = true;
		StandIns.Keep(calls, "Vungle init " + androidAppId);
		cachedHandlers?.Invoke();
	}

	public static void playAd(bool incentivized, string user, int orientation) => Play("Vungle playAd");

	public static void playAdIncentivized(bool incentivized, string user, int orientation) => Play("Vungle playAdIncentivized");

	private static void Play(string call)
	{
		StandIns.Keep(calls, call);
		endedHandlers?.Invoke();
	}

	internal static void Reset()
	{
		calls.Clear();
		cached = false;
		cachedHandlers = endedHandlers = null;
	}
}
