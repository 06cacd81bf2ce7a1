/*
 * Handles taps on a single pack tile. A purchased pack opens the level selection at that pack's
 * first level. Otherwise the tap shows the loading alert and checks the connection, then either
 * unlocks the pack when the store already reports it as owned or starts a purchase. The success,
 * error and cancel callbacks each set the shared alert state; success also marks the tile
 * purchased, unlocks the pack and refreshes the bonus menu when one is assigned.
 */
using UnityEngine;

namespace EscapeEngine.UILogic
{
	// This class controls OnClick() functionality for the UIPack sprite (opens the pack levels or starts the purchase).
	public class PackUIClickController : MonoBehaviour
	{
		//-----------------------------------------------------------------------------
		// BonusMenuController object
		public BonusMenuController bonusMenu = null;
		// Pack UI controller link
		public PackUIController pUIController = null;
		// Alert controller
		public AlertUIController alert = null;

		// Active state
		private PurchaseIDType purchaseType;
		//-----------------------------------------------------------------------------
		private UIPackState packState;

		void Start()
		{
			// The purchase type is copied once at start, so pUIController must be assigned and its
			// purchaseType set by then; later changes to it are not seen here.
			purchaseType = pUIController.purchaseType;
		}

		//-----------------------------------------------------------------------------
    // OnClick() method for Pack UI panel
    private void OnClick()
    {
      GameManager.Instance.AudioManager.PlaySound("Tap the screen");

      if ((pUIController.GetPackState() == UIPackState.pack_Purchased))
      {
        switch (purchaseType)
        {
          case PurchaseIDType.Pack1:
            // GetFullIndex(pack, 0) turns the pack's first level into an index in the full level
            // list, which is stored for the level selection scene that loads next.
            GameManager.Instance.forcedUIStartLevelIndex = PackConfigManager.Instance.GetFullIndex(1, 0);
          break;

          case PurchaseIDType.Pack2:
            GameManager.Instance.forcedUIStartLevelIndex = PackConfigManager.Instance.GetFullIndex(2, 0);
          break;
          
          case PurchaseIDType.Pack3:
            GameManager.Instance.forcedUIStartLevelIndex = PackConfigManager.Instance.GetFullIndex(3, 0);
          break;

          // Other purchase types keep whatever forced start index was set earlier.
          default:
          {
          }
          break;
        }
        
        Application.LoadLevel("SelectLevelMenu");
      }
      else
      {
        alert.purchaseType = purchaseType;
        alert.SetAlertState(UIMiniMenuState.state_Loading);
        GameManager.Instance.IsInternetAvailable(StartPurchased, InternetErrorPurchaseCallback);
      }
    }
    //-----------------------------------------------------------------------------
    // Internet is available. Unlock the pack if it was bought or start the purchase.
    private void StartPurchased()
    {
      // An item that the store already reports as owned is unlocked without buying it again.
      if (GameManager.Instance.IsItemPurchased(purchaseType))
      {
        alert.SetAlertState(UIMiniMenuState.state_Close);
        PackConfigManager.Instance.UnlockPack(purchaseType);

        if (bonusMenu != null)
        {
          bonusMenu.CheckSceneState();
        }
      }
      else
      {
        // The callbacks replace the loading alert: success shows purchased, error shows error and
        // cancel closes it.
        GameManager.Instance.PurchaseHelper.MakePurchase(purchaseType, SuccessPurchaseCallback, ErrorPurchaseCallback, CancelCallback);
      }
    }
    //-----------------------------------------------------------------------------
    // Purchase cancelled
    private void CancelCallback()
    {
      // reset default state :(
      alert.SetAlertState(UIMiniMenuState.state_Close);
    }
    //-----------------------------------------------------------------------------
    // Callback when InternetConnection is'nt Available
    private void InternetErrorPurchaseCallback()
    {
      alert.SetAlertState(UIMiniMenuState.state_InternetError);
    }
    //-----------------------------------------------------------------------------
    // Successful purchases
    private void SuccessPurchaseCallback()
    {
      alert.SetAlertState(UIMiniMenuState.state_Purchased);
      // The tile is set to purchased before the unlock, so a later tap takes the level selection
      // branch of OnClick.
      pUIController.SetPackState(UIPackState.pack_Purchased);

      OpenPackAndCheckScene();
      
      Debug.Log("Seccess purchase in Pack");
    }
    //-----------------------------------------------------------------------------
    private void OpenPackAndCheckScene()
    {
      PackConfigManager manager = PackConfigManager.Instance;
      manager.UnlockPack(purchaseType);

      if (bonusMenu != null)
      {
        bonusMenu.CheckSceneState();
      }
    }
    //-----------------------------------------------------------------------------
    // Error purchase
    private void ErrorPurchaseCallback()
    {
      Debug.Log("Error purchase in Pack");
      alert.SetAlertState(UIMiniMenuState.state_Error);
    }
    //-----------------------------------------------------------------------------
  }
}
