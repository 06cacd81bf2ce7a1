namespace EscapeEngine
{
	public static class GameConstants
	{
		// Resources path of the alert prefab that the loading screen is made from.
		public const string AlertPrefabName = "AlertPrefab";
	}
}
