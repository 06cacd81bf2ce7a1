using UnityEngine;

namespace EscapeEngine.UILogic
{
	// Scroll item controller for the UILevel sprite.
	public class LevelUIController : ScrollItemUIController
	{
	}
}
