/*
 * Alert states; each name other than state_Close is a Localization key.
 */
namespace EscapeEngine.UILogic
{
	public enum UIMiniMenuState
	{
		state_Close,
		state_Loading,
		state_InternetError,
		state_Purchased,
		state_Error
	}
}
