// Stand-in for the analytics plug-in, which can't be had here: each event hit is printed as one
// line and sent nowhere.
using System;

public class Analytics {
	public static Analytics gua = new Analytics();

	public void sendEventHit(string eventCategory, string eventAction, string eventLabel, int eventValue) {
		Console.WriteLine("Analytics: " + eventCategory + " " + eventAction);
	}
}
