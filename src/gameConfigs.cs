/// <summary>
/// PlayerPrefs key set to "true" once a purchase has removed the ads.
/// </summary>
public static class gameConfigs
{
	public static string NoAdsDone = "Archery_NoAdsDone";
}
