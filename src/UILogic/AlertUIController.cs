using UnityEngine;

namespace EscapeEngine.UILogic
{
	// The mini menu over the other menus: loading, internet error, purchased and error messages.
	public class AlertUIController : MonoBehaviour
	{
		//-----------------------------------------------------------------------------
		// The product the purchased message names
		public PurchaseIDType purchaseType = PurchaseIDType.Default;
		//-----------------------------------------------------------------------------
		[SerializeField]
		private UILabel message = null;
		//-----------------------------------------------------------------------------
		public void SetAlertState(UIMiniMenuState state)
		{
			if (state == UIMiniMenuState.state_Close)
			{
				gameObject.SetActive(false);
				return;
			}

			gameObject.SetActive(true);
			// The state's name is its message's Localization key; the purchased message names the product.
			message.text = string.Format(Localization.Get(state.ToString()), Localization.Get(purchaseType.ToString()));
		}
		//-----------------------------------------------------------------------------
	}
}
