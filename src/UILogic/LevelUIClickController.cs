/*
 * Handles taps on a level tile in the level list. A locked tile sends the player to the bonus menu
 * and a closed tile does nothing. Any other tile makes its full index the current pack and level,
 * shows a loading alert and loads that level's scene.
 */
using UnityEngine;

namespace EscapeEngine.UILogic
{
	// This class controls OnClick() functionality for the UILevel sprite.
	public class LevelUIClickController : MonoBehaviour
	{
		//-----------------------------------------------------------------------------
		//GameObject for load screen prefab (loading animation)
		private GameObject loadScreenPrefab;
		//-----------------------------------------------------------------------------
		// Level UI Number
		private int index = -1;
		//-----------------------------------------------------------------------------

		public int CurrentLevelIndex
		{
      get { return index; }
      set { index = value; }
		}
		//-----------------------------------------------------------------------------
    // OnClick() method for Level UI panel
    private void OnClick()
    {
      GameManager.Instance.AudioManager.PlaySound("Tap the screen");

      if (gameObject.GetComponent<LevelUIController>().GetItemState() == UIScrollItemState.item_Lock)
			{
				// The level selection is recorded as the bonus menu's transition entry before the
				// bonus scene loads.
				GameManager.Instance.lastTransition[TransitionMenuType.transition_Bonus] = "SelectLevelMenu";
				Application.LoadLevel("BonusMenu");
				return;
			}

			if (gameObject.GetComponent<LevelUIController>().GetItemState() != UIScrollItemState.item_Close)
			{
        PackConfigManager manager = PackConfigManager.Instance;
        // index must be set through CurrentLevelIndex beforehand; until then it is -1.
        manager.SetActualPackByFullIndex(index);
        manager.SetActualIndexByFull(index);

        GameObject loadScreenPrefab = Instantiate(Resources.Load(GameConstants.AlertPrefabName, typeof(GameObject))) as GameObject;
        loadScreenPrefab.AddComponent<LoadingScreenController>();
        loadScreenPrefab.GetComponent<AlertUIController>().SetAlertState(UIMiniMenuState.state_Loading);

        // Cleared so that the loaded level is not treated as the secret room.
        GameManager.Instance.IsSecretRoom = false;

        Application.LoadLevel(manager.GetActualLevel().LevelSceneName);
      }
    }
    //-----------------------------------------------------------------------------
  }
}
