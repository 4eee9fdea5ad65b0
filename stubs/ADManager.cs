// Stand-in for the game's door to the ad service and the store, which cannot be had here:
// it shows no ad and prints each request on a line.
using System;

public static class ADManager
{
	public static bool showInterstitial;
	static void Ask(string request) => Console.WriteLine("ADManager: " + request);
	public static void ShowBanner(int position) => Ask("ShowBanner " + position);
	public static void BackPress() => Ask("BackPress");
	public static void Paused() => Ask("Paused");
	public static void Cleared() => Ask("Cleared");
	public static void Failed() => Ask("Failed");
	public static void RateUS() => Ask("RateUS");
	public static void MoreGameDortaRa() => Ask("MoreGameDortaRa");
}
