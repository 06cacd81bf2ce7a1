/*
 * Holds a pack tile's product and its state, which starts locked. The Bonus menu sets the state
 * from whether the pack is open, and the host reads it back to print it. The state is only stored;
 * nothing here draws it.
 */
using UnityEngine;

namespace EscapeEngine.UILogic
{
	// State of the UIPack sprite.
	public class PackUIController : MonoBehaviour
	{
		//-----------------------------------------------------------------------------
		// The pack's product; its value is the pack's index
		public PurchaseIDType purchaseType = PurchaseIDType.Default;
		//-----------------------------------------------------------------------------
		private UIPackState packState = UIPackState.pack_Lock;
		//-----------------------------------------------------------------------------
		public void SetPackState(UIPackState newState)
		{
			packState = newState;
		}
		//-----------------------------------------------------------------------------
		public UIPackState GetPackState()
		{
			return packState;
		}
		//-----------------------------------------------------------------------------
	}
}
