/*
 * Holds a pack's open flag and its levels; Levels starts empty, and the config reader fills it
 * through Add.
 */
using System.Collections.Generic;

namespace EscapeEngine
{
	public class GamePack
	{
		//-----------------------------------------------------------------------------
		public bool IsPackOpen { get; set; }
		public List<GameLevel> Levels { get; private set; }
		//-----------------------------------------------------------------------------
		public GamePack()
		{
			Levels = new List<GameLevel>();
		}
		//-----------------------------------------------------------------------------
	}
}
