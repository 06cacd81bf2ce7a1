/*
 * Switches the all-packs panel between its text view and its download view. SetAllInPackageState
 * stores the new state for GetPackageInState. For each state it either shows the caption and two
 * text labels with the download widget hidden, or hides the texts and puts the widget into the
 * matching download, pause or retry look. Progress and caption updates are passed on without
 * changing the stored state.
 */
using UnityEngine;

namespace EscapeEngine.UILogic
{
	// This class contains all logic for behavior for  "allInPackage UI"prefab. 
	public class AllInPackageUIController : MonoBehaviour
	{
		//-----------------------------------------------------------------------------
		[SerializeField]
		public UILabel caption = null;
		//-----------------------------------------------------------------------------
		[SerializeField]
		public UILabel text1 = null;
		//-----------------------------------------------------------------------------
		[SerializeField]
		public UILabel text2 = null;
		//-----------------------------------------------------------------------------
		[SerializeField]
		private DownloadStatusUIController downloadController;

		//Current AllInPackage state
		private UIPackageInState packageInState;
		//-----------------------------------------------------------------------------
		private void Start()
		{
		}
		//-----------------------------------------------------------------------------
		public void SetAllInPackageState(UIPackageInState newState)
		{
			// The state is stored before the switch, so a value with no case is still recorded
			// while the visible labels stay as they were.
			packageInState = newState;

			switch (newState)
			{
			case UIPackageInState.packageIn_Lock:
			{
				caption.enabled = true;
				text1.enabled = true;
				text2.enabled = true;
				// The default download state deactivates the widget's object, which leaves only
				// the texts visible.
				downloadController.SetUIState(DownloadStatusUIController.DownloadStatus.state_Default);
			}
			break;
			case UIPackageInState.packageIn_Purchased:
			{
				caption.enabled = true;
				text1.enabled = true;
				text2.enabled = true;
				downloadController.SetUIState(DownloadStatusUIController.DownloadStatus.state_Default);
			}
			break;
			case UIPackageInState.packageIn_Downloading:
			{
				// The three downloading states differ only in the widget state they pass on; the
				// texts are hidden in all of them.
				caption.enabled = false;
				text1.enabled = false;
				text2.enabled = false;
				downloadController.SetUIState(DownloadStatusUIController.DownloadStatus.state_Download);
			}
			break;
			case UIPackageInState.packageIn_DownloadingPause:
			{
				caption.enabled = false;
				text1.enabled = false;
				text2.enabled = false;
				downloadController.SetUIState(DownloadStatusUIController.DownloadStatus.state_Pause);
			}
			break;
			case UIPackageInState.packageIn_DownloadingFail:
			{
				caption.enabled = false;
				text1.enabled = false;
				text2.enabled = false;
				downloadController.SetUIState(DownloadStatusUIController.DownloadStatus.state_Retry);
			}
			break;
			}
		}
		//-----------------------------------------------------------------------------
		public void SetDownloadingProgress(int value)
		{
			// Clamping to 0..100 and formatting as a percent happen in the download widget.
			downloadController.SetDownloadingValueStatus(value);
		}
		//-----------------------------------------------------------------------------
		public UIPackageInState GetPackageInState()
		{
			// Before the first SetAllInPackageState call, this is the enum's default value.
			return packageInState;
		}
		//-----------------------------------------------------------------------------
		public void SetCaption(string strCaption)
		{
			if (caption != null)
			{
				caption.text = strCaption;
			}
		}
		//-----------------------------------------------------------------------------
	}
}
