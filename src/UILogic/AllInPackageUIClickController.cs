/*
 * Handles taps on the all-packs offer. When every pack is open and ads are off, a tap only
 * refreshes the bonus menu; otherwise it shows the loading alert and asks GameManager to check the
 * connection, which calls back into StartPurchase or the internet-error handler. StartPurchase
 * unlocks everything directly when the store already reports the items as owned, and otherwise
 * starts a purchase whose success, error and cancel callbacks each set the shared alert's state.
 * Success also marks the all-in panel as purchased before it unlocks packs 1 to 3 and turns ads
 * off.
 */
using UnityEngine;

namespace EscapeEngine.UILogic
{
	/// <summary>
	/// This class controls OnClick() functionality for the UIAllIn sprite.
	/// </summary>
	public class AllInPackageUIClickController : MonoBehaviour
	{
    //-----------------------------------------------------------------------------
    // BonusMenuController object
    public BonusMenuController bonusMenu = null;
    // This class controls the UIAllInPackage sprite
    public AllInPackageUIController allIntUIController = null;
    // Alert controller
    public AlertUIController alert = null;

    // Active state
    private UIPackageInState packageState;
    //-----------------------------------------------------------------------------
    // OnClick() method for allIn UI panel
    private void OnClick()
    {
      GameManager.Instance.AudioManager.PlaySound("Tap the screen");

      //if all packages was bought we must continius
      if (IsAllPurchase() == true)
      {
        // bonusMenu may be unassigned, so the scene refresh is optional here and in both unlock
        // paths.
        if (bonusMenu != null)
        {
          bonusMenu.CheckSceneState();
        }

        return;
      }

      // In case if we want to purchase or retry purchase
      alert.purchaseType = PurchaseIDType.AllPacks;
      // The loading state stays up until one of the connection or purchase callbacks replaces it
      // with another state.
      alert.SetAlertState(UIMiniMenuState.state_Loading);
      GameManager.Instance.IsInternetAvailable(StartPurchase, InternetErrorPurchaseCallback);
    }
    //-----------------------------------------------------------------------------
    private bool IsAllPurchase()
    {
      // Counts as fully unlocked only when packs 1, 2 and 3 are open and ads are disabled; if any
      // pack is locked or ads are still on, the tap goes on to the purchase flow.
      if(PackConfigManager.Instance.GetPackByIndex(1).IsPackOpen == true &&
         PackConfigManager.Instance.GetPackByIndex(2).IsPackOpen == true &&
         PackConfigManager.Instance.GetPackByIndex(3).IsPackOpen == true &&
         GameManager.Instance.bIsAdsEnabled == false)
      {
        return true;
      }

      return false;
    }
    //-----------------------------------------------------------------------------
    private void StartPurchase()
    {
      // Ownership means either all four separate items (three packs plus ad removal) or the single
      // all-packs item, and then content is unlocked without a new purchase; e.g. a player who
      // owns Pack1 to Pack3 but not RemoveAds is sent to the purchase.
      bool purchases = ((GameManager.Instance.IsItemPurchased(PurchaseIDType.Pack1) == true &&
                         GameManager.Instance.IsItemPurchased(PurchaseIDType.Pack2) == true &&
                         GameManager.Instance.IsItemPurchased(PurchaseIDType.Pack3) == true &&
                         GameManager.Instance.IsItemPurchased(PurchaseIDType.RemoveAds) == true) ||
                         GameManager.Instance.IsItemPurchased(PurchaseIDType.AllPacks) == true);

      if(purchases == true)
            {
                //we must open the packages and remove the ads
                alert.SetAlertState(UIMiniMenuState.state_Close);
                PackConfigManager.Instance.UnlockPack(1);
                PackConfigManager.Instance.UnlockPack(2);
                PackConfigManager.Instance.UnlockPack(3);
                GameManager.Instance.bIsAdsEnabled = false;

                if (bonusMenu != null)
                {
                    bonusMenu.CheckSceneState();
                }
            }
            else
            {
                // Each of the three callbacks ends the loading alert: success shows purchased,
                // error shows error and cancel closes it.
                GameManager.Instance.PurchaseHelper.MakePurchase(PurchaseIDType.AllPacks, SuccessPurchase, ErrorPurchase, CancelCallback);
            }
    }
    //-----------------------------------------------------------------------------
    private void CancelCallback()
    {
      // reset default state :(
      alert.SetAlertState(UIMiniMenuState.state_Close);
    }
    //-----------------------------------------------------------------------------
    // Callback when InternetConnection isn't available
    private void InternetErrorPurchaseCallback()
    {
      alert.SetAlertState(UIMiniMenuState.state_InternetError);
    }
    //-----------------------------------------------------------------------------
    // Successful purchases
    private void SuccessPurchase()
    {
      // unlock all pack sprites
      alert.purchaseType = PurchaseIDType.AllPacks;
      alert.SetAlertState(UIMiniMenuState.state_Purchased);
      allIntUIController.SetAllInPackageState(UIPackageInState.packageIn_Purchased);
      OpenPackAndCheckScene();
    }
    //-----------------------------------------------------------------------------
    private void OpenPackAndCheckScene()
    {
      PackConfigManager.Instance.UnlockPack(1);
      PackConfigManager.Instance.UnlockPack(2);
      PackConfigManager.Instance.UnlockPack(3);
      GameManager.Instance.bIsAdsEnabled = false;

      if (bonusMenu != null)
      {
        bonusMenu.CheckSceneState();
      }
    }
    //-----------------------------------------------------------------------------
    // Error purchase
    private void ErrorPurchase()
    {
      alert.SetAlertState(UIMiniMenuState.state_Error);
    }
    //-----------------------------------------------------------------------------
  }
}
