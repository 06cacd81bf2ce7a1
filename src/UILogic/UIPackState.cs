/*
 * A pack tile's two states: locked or purchased.
 */
namespace EscapeEngine.UILogic
{
	public enum UIPackState
	{
		pack_Lock,
		pack_Purchased
	}
}
