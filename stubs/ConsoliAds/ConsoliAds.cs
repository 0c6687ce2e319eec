// Stand-in for the ConsoliAds ad and in-app purchase service, which can't be had here: nothing is
// shown or sold; each call prints what the service was asked.
using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

public class ConsoliAds {
	public static readonly ConsoliAds Instance = new ConsoliAds();

	public void ShowBanner(int index) => Console.WriteLine("ads: show banner " + index);
	public void HideBanner() => Console.WriteLine("ads: hide banner");
	public void ShowInterstitial(int index) => Console.WriteLine("ads: show interstitial " + index);

	// A placeholder for the store page of the game.
	public string RateUsURL() => "https://store.example/rate";
}

public class InAppConsoli {
	public static readonly InAppConsoli Instance = new InAppConsoli();

	// Nothing is ever bought here: only a test's own call sets this.
	internal bool purchased;

	public bool isAdPurchased() {
		Console.WriteLine("purchase: is the ad removal bought? " + (purchased ? "yes" : "no"));
		return purchased;
	}
}
