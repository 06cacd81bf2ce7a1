// Stand-in for NGUI, the widget kit the menus are drawn with, which can't be had here: a label
// keeps its text and a sprite its sprite's name, and nothing is drawn. Localization reads
// Resources/Localization.txt ("key,text" a line under a header line).
using System.Collections.Generic;
using UnityEngine;

//-----------------------------------------------------------------------------
public class UILabel : MonoBehaviour
{
	public string text = "";
}
//-----------------------------------------------------------------------------
public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}
//-----------------------------------------------------------------------------
public static class Localization
{
	private static Dictionary<string, string> texts = null;
	//-----------------------------------------------------------------------------
	// The text of the key, or the key itself where the file has none.
	public static string Get(string key)
	{
		if (texts == null)
		{
			texts = new Dictionary<string, string>();
			string[] lines = ((TextAsset)Resources.Load("Localization", typeof(TextAsset))).text.Split('\n');
			for (int i = 1; i < lines.Length; ++i)
			{
				int comma = lines[i].IndexOf(',');
				if (comma > 0)
				{
					texts[lines[i].Substring(0, comma)] = lines[i].Substring(comma + 1).TrimEnd('\r');
				}
			}
		}

		string text;
		return texts.TryGetValue(key, out text) ? text : key;
	}
}
