using UnityEngine;

namespace EscapeEngine.UILogic
{
	// The Bonus menu: shows each pack and the all-in bundle as owned or locked.
	public class BonusMenuController : MonoBehaviour
	{
		//-----------------------------------------------------------------------------
		[SerializeField]
		private PackUIController[] packs = null;
		//-----------------------------------------------------------------------------
		[SerializeField]
		private AllInPackageUIController allInPackage = null;
		//-----------------------------------------------------------------------------
		private void Start()
		{
			CheckSceneState();
		}
		//-----------------------------------------------------------------------------
		public void CheckSceneState()
		{
			PackConfigManager manager = PackConfigManager.Instance;

			foreach (PackUIController pack in packs)
			{
				bool isOpen = manager.GetPackByIndex((int)pack.purchaseType).IsPackOpen;
				pack.SetPackState(isOpen ? UIPackState.pack_Purchased : UIPackState.pack_Lock);
			}

			// The bundle is owned when the paid packs 1 to 3 are open and the ads are off.
			bool isAllOpen = GameManager.Instance.bIsAdsEnabled == false;
			for (int packIndex = 1; packIndex <= 3; ++packIndex)
			{
				isAllOpen = isAllOpen && manager.GetPackByIndex(packIndex).IsPackOpen;
			}
			allInPackage.SetAllInPackageState(isAllOpen ? UIPackageInState.packageIn_Purchased : UIPackageInState.packageIn_Lock);
		}
		//-----------------------------------------------------------------------------
	}
}
