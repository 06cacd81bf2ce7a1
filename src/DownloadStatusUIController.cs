/*
 * Shows the download widget in one of four states and shows its percent text. SetUIState either
 * hides the whole object or activates it and sets the icon sprite, the localized caption and which
 * labels are visible. SetDownloadingValueStatus only writes the percent label, so callers pair it
 * with a visible downloading or paused state.
 */
using UnityEngine;
//#####################################################################################

//#####################################################################################
public class DownloadStatusUIController : MonoBehaviour 
{
	//-----------------------------------------------------------------------------
	public enum DownloadStatus
	{
		state_Default,
		state_Pause,
		state_Download,
		state_Retry,
	}
	//-----------------------------------------------------------------------------
	[SerializeField]
	private UISprite iconStatus = null;
	//-----------------------------------------------------------------------------
	[SerializeField]
	private UILabel caption = null;
	//-----------------------------------------------------------------------------
	[SerializeField]
	private UILabel statusLabel = null;
	//-----------------------------------------------------------------------------
	[SerializeField]
	private UILabel failLabel = null;
	//-----------------------------------------------------------------------------
	public void SetUIState(DownloadStatus currentStatus)
	{
		// Only the Retry state hides the caption and percent labels and shows the failure label;
		// Pause and Download show both labels and hide the failure label.
		switch (currentStatus)
		{
		case DownloadStatus.state_Default:
			{
				// Deactivating the object also hides its children, so none of the label settings
				// matter until another state reactivates it.
				gameObject.SetActive(false);
				break;
			}
		case DownloadStatus.state_Pause:
			{
				if (gameObject.activeSelf == false)
				{
					gameObject.SetActive(true);
				}

				iconStatus.spriteName = "download_play";
				caption.text = Localization.Get("downloading_pause");
				caption.enabled = true;
				statusLabel.enabled = true;
				failLabel.enabled = false;
				break;
			}
		case DownloadStatus.state_Download:
			{
				if (gameObject.activeSelf == false)
				{
					gameObject.SetActive(true);
				}

				iconStatus.spriteName = "download_pause";
				caption.text = Localization.Get("downloading");
				caption.enabled = true;
				statusLabel.enabled = true;
				failLabel.enabled = false;
				break;
			}
		case DownloadStatus.state_Retry:
			{
				if (gameObject.activeSelf == false)
				{
					gameObject.SetActive(true);
				}

				iconStatus.spriteName = "download_retry";
				caption.text = Localization.Get("downloading_fail");
				caption.enabled = false;
				statusLabel.enabled = false;
				failLabel.enabled = true;
				break;
			}
		}
	}
	//-----------------------------------------------------------------------------
	public void SetDownloadingValueStatus(int value)
	{
		// Out-of-range input is pinned to 0..100, e.g. 150 shows "100%" and -5 shows "0%".
		value = Mathf.Clamp(value, 0, 100);
		statusLabel.text = value.ToString() + "%";
	}
	//-----------------------------------------------------------------------------
}
