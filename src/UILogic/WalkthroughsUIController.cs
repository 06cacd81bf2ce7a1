using UnityEngine;

namespace EscapeEngine.UILogic
{
	// Scroll item controller for the walkthrough card.
	public class WalkthroughsUIController : ScrollItemUIController
	{
	}
}
