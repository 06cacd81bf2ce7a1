/*
 * Reads the pack config once, on the first Instance call. Each line's level goes into its pack,
 * with packs added up to the highest index, and into the full list in file order. Every level
 * starts locked, and then pack 0 is unlocked. Full indices count across packs in pack order. The
 * current level is held as a pack index and a level index, which the two Set methods fill
 * separately from one full index.
 */
using System.Collections.Generic;
using UnityEngine;

namespace EscapeEngine
{
	/// <summary>
	/// The packs and their levels, read from Resources/PackConfig.txt ("pack;levelNameKey;sceneName"
	/// a line). Pack 0 is free; the paid packs' indices are those of PurchaseIDType.Pack1 to Pack3.
	/// </summary>
	public class PackConfigManager
	{
		//-----------------------------------------------------------------------------
		private static PackConfigManager instance = null;

		private List<GamePack> packs = new List<GamePack>();
		// Every level, pack by pack
		private List<GameLevel> fullLevelList = new List<GameLevel>();

		/// <summary>
		/// Set by SetActualPackByFullIndex and read with actualLevelIndex by GetActualLevel, so
		/// both must be set from the same full index first.
		/// </summary>
		private int actualPackIndex = 0;
		private int actualLevelIndex = 0;
		//-----------------------------------------------------------------------------
		public static PackConfigManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new PackConfigManager();
				}
				return instance;
			}
		}
		//-----------------------------------------------------------------------------
		private PackConfigManager()
		{
			TextAsset config = Resources.Load("PackConfig", typeof(TextAsset)) as TextAsset;

			// Trim drops a trailing \r, and lines with fewer than three fields, blank ones
			// included, are skipped.
			foreach (string line in config.text.Split('\n'))
			{
				string[] fields = line.Trim().Split(';');
				if (fields.Length < 3)
				{
					continue;
				}

				int packIndex = int.Parse(fields[0]);
				// A pack index that skips numbers leaves empty packs in between.
				while (packs.Count <= packIndex)
				{
					packs.Add(new GamePack());
				}

				GameLevel level = new GameLevel(fields[1], fields[2], LevelState.Level_Lock);
				packs[packIndex].Levels.Add(level);
				fullLevelList.Add(level);
			}

			// Every pack starts locked but the free one
			UnlockPack(0);
		}
		//-----------------------------------------------------------------------------
		public GamePack GetPackByIndex(int packIndex)
		{
			return packs[packIndex];
		}
		//-----------------------------------------------------------------------------
		public List<GameLevel> GetFullLevelList()
		{
			return fullLevelList;
		}
		//-----------------------------------------------------------------------------
		public int GetFullIndex(int packIndex, int levelIndex)
		{
			// Adds the sizes of the earlier packs; with packs of 3, 4 and 2 levels,
			// GetFullIndex(1, 2) = 3 + 2 = 5.
			int fullIndex = levelIndex;
			for (int i = 0; i < packIndex; ++i)
			{
				fullIndex += packs[i].Levels.Count;
			}
			return fullIndex;
		}
		//-----------------------------------------------------------------------------
		public void SetActualPackByFullIndex(int fullIndex)
		{
			actualPackIndex = GetPackIndexByFull(fullIndex);
		}
		//-----------------------------------------------------------------------------
		public void SetActualIndexByFull(int fullIndex)
		{
			actualLevelIndex = fullIndex - GetFullIndex(GetPackIndexByFull(fullIndex), 0);
		}
		//-----------------------------------------------------------------------------
		private int GetPackIndexByFull(int fullIndex)
		{
			int packIndex = 0;
			// For 5 with those packs: 5 >= 3 moves to pack 1, then 5 < 7 stops there. An index
			// past the last level runs past the last pack, and packs[i] throws.
			while (fullIndex >= GetFullIndex(packIndex + 1, 0))
			{
				++packIndex;
			}
			return packIndex;
		}
		//-----------------------------------------------------------------------------
		public GameLevel GetActualLevel()
		{
			return packs[actualPackIndex].Levels[actualLevelIndex];
		}
		//-----------------------------------------------------------------------------
		// 0 when no level is complete
		public int GetLastCompletedFullLevelIndex()
		{
			int lastCompleted = 0;
			for (int i = 0; i < fullLevelList.Count; ++i)
			{
				if (fullLevelList[i].CurrentLevelState == LevelState.Level_Complete)
				{
					// Keeps the highest complete index, so a result of 0 can also mean that only
					// level 0 is complete.
					lastCompleted = i;
				}
			}
			return lastCompleted;
		}
		//-----------------------------------------------------------------------------
		// Opens the pack: its locked levels turn closed, and its first one open.
		public void UnlockPack(int packIndex)
		{
			GamePack pack = packs[packIndex];
			pack.IsPackOpen = true;

			for (int i = 0; i < pack.Levels.Count; ++i)
			{
				if (pack.Levels[i].CurrentLevelState == LevelState.Level_Lock)
				{
					// Only locked levels change: states Lock, Lock, Complete become Open, Close,
					// Complete.
					pack.Levels[i].CurrentLevelState = (i == 0) ? LevelState.Level_Open : LevelState.Level_Close;
				}
			}
		}
		//-----------------------------------------------------------------------------
		public void UnlockPack(PurchaseIDType purchaseID)
		{
			// The purchase type's value is the pack index.
			UnlockPack((int)purchaseID);
		}
		//-----------------------------------------------------------------------------
	}
}
