using UnityEngine;

namespace EscapeEngine.UILogic
{
	// The open menu's scene changes; it registers itself with the GameManager.
	public class GameMenuController : MonoBehaviour
	{
		//-----------------------------------------------------------------------------
		private void Awake()
		{
			GameManager.Instance.GameMenuController = this;
		}
		//-----------------------------------------------------------------------------
		public void MakeTransition(string sceneName)
		{
			Application.LoadLevel(sceneName);
		}
		//-----------------------------------------------------------------------------
	}
}
