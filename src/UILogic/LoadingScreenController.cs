using UnityEngine;

namespace EscapeEngine.UILogic
{
	// Keeps the loading alert on screen while the level loads, and removes it once it is loaded.
	public class LoadingScreenController : MonoBehaviour
	{
		//-----------------------------------------------------------------------------
		private void Awake()
		{
			DontDestroyOnLoad(gameObject);
		}
		//-----------------------------------------------------------------------------
		private void OnLevelWasLoaded()
		{
			Destroy(gameObject);
		}
		//-----------------------------------------------------------------------------
	}
}
