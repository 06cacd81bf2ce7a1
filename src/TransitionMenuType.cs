namespace EscapeEngine
{
	/// <summary>
	/// Keys of GameManager.lastTransition: the scene each menu goes back to.
	/// </summary>
	public enum TransitionMenuType
	{
		transition_Bonus,
		transition_Walkthroughs,
		transition_MoreGamesAndroid,
		transition_SecretRoom
	}
}
