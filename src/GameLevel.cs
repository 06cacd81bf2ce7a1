/*
 * Holds a level's localization key, scene name and state; only the state can change after
 * construction.
 */
namespace EscapeEngine
{
	public class GameLevel
	{
		//-----------------------------------------------------------------------------
		// Localization key of the level's name
		public string LevelName { get; private set; }
		/// <summary>
		/// The level select tiles also use this as their background sprite's name.
		/// </summary>
		public string LevelSceneName { get; private set; }
		// Play, outside these scripts, completes levels
		public LevelState CurrentLevelState { get; set; }
		//-----------------------------------------------------------------------------
		public GameLevel(string levelName, string levelSceneName, LevelState levelState)
		{
			LevelName = levelName;
			LevelSceneName = levelSceneName;
			CurrentLevelState = levelState;
		}
		//-----------------------------------------------------------------------------
	}
}
