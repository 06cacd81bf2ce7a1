namespace EscapeEngine
{
	/// <summary>
	/// Android is the only platform declared.
	/// </summary>
	public enum Platforms
	{
		Android
	}
}
