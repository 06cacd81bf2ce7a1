/*
 * Fixes the target platform as a compile-time constant set to Android.
 */
namespace EscapeEngine
{
	public static class Platform
	{
		public const Platforms CurrentPlatform = Platforms.Android;
	}
}
