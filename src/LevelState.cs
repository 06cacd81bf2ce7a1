/*
 * Level progress states, in the same order as UIScrollItemState's.
 */
namespace EscapeEngine
{
	public enum LevelState
	{
		Level_Lock,
		Level_Close,
		Level_Open,
		Level_Complete,
		Level_Hidden
	}
}
