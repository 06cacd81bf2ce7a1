using UnityEngine;

namespace EscapeEngine.UILogic
{
	// The level that a walkthrough card shows.
	public class WalkthroughsUIClickController : MonoBehaviour
	{
		//-----------------------------------------------------------------------------
		public int CurrentLevelIndex { get; set; }
		//-----------------------------------------------------------------------------
	}
}
