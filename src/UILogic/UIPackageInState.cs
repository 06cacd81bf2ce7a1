/*
 * States of the all-in bundle tile; the Bonus menu sets Lock or Purchased.
 */
namespace EscapeEngine.UILogic
{
	public enum UIPackageInState
	{
		packageIn_Lock,
		packageIn_Purchased,
		packageIn_Downloading,
		packageIn_DownloadingPause,
		packageIn_DownloadingFail
	}
}
