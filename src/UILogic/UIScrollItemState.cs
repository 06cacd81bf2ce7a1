/*
 * Card states; the level select casts LevelState into these by value.
 */
namespace EscapeEngine.UILogic
{
	public enum UIScrollItemState
	{
		item_Lock,
		item_Close,
		item_Open,
		item_Complete,
		item_Hidden
	}
}
