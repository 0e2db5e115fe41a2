using UnityEngine;

/// <summary>
/// Stand-in for the game's ad manager: no ad network is joined here, so no ad is shown and the
/// count of ads shown stays 0 unless a test sets it.
/// </summary>
public static class MyAdsManager
{
	public static int numAdsShow;
	/// <summary>
	/// The store's page of the studio's other games.
	/// </summary>
	public static string moreGameUrl = "market://search?q=pub:Example+Game+Studio";

	public static int GetNumAdsShow()
	{
		return numAdsShow;
	}

	public static void ShowMoreGame()
	{
		Application.OpenURL(moreGameUrl);
	}
}
