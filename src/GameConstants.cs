/// <summary>
/// Holds a single string constant for other code to share by name.
/// </summary>
public static class GameConstants
{
	public const string remove_Ads_Preference_Tag = "RemoveAds";
}
