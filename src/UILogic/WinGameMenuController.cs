/*
 * Runs the win-game menu: it picks the mentor text when the menu is shown and routes the Proceed
 * button or the Android back key to the next scene. The outcome depends on GameManager's
 * secret-room and item flags. After the secret room it goes to the more-games menu, with items
 * missing it goes to the item collection status, and with all items it shows a loading overlay and
 * enters the secret room.
 */
using System;
using UnityEngine;

namespace EscapeEngine.UILogic
{
	// This class contains all logic for the win game menu.
	public class WinGameMenuController : MonoBehaviour
	{
		//-----------------------------------------------------------------------------
		[SerializeField]
		public UILabel mentorText;
		//-----------------------------------------------------------------------------
    private GameManager manager;
    //-----------------------------------------------------------------------------
    private void Awake()
    {
      // Awake runs before OnEnable, so the cached manager is ready when OnEnable reads it.
      if (manager == null || manager.Equals(null))
      {
        manager = GameManager.Instance;
      }
    }
    //-----------------------------------------------------------------------------
    private void OnDestroy()
    {
      if (manager != null && !manager.Equals(null))
      {
        manager = null;
      }
    }
    //-----------------------------------------------------------------------------
    private void Update()
    {
      if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
      {
        OnProceedButtonClick();
      }
    }
    //-----------------------------------------------------------------------------
    private void OnEnable()
		{
      // The text chosen here matches the branch that OnProceedButtonClick takes for the same
      // flags.
      if (manager.IsSecretRoom == true)
      {
        mentorText.text = Localization.Get("mentor_win_game_text");
      }
      else
      {
        if (manager.IsItemCollected == true)
        {
          mentorText.text = Localization.Get("mentor_end_with_items");
        }
        else
        {
          mentorText.text = Localization.Get("mentor_not_full_end_purchased");
        }
      }
      
		}
    //-----------------------------------------------------------------------------
    // click to Proceed button
    public void OnProceedButtonClick()
    {
      manager.AudioManager.PlaySound("Tap the screen");
     
      if (manager.IsSecretRoom == true)
      {
        manager.lastTransition[TransitionMenuType.transition_MoreGamesAndroid] = "StartMenu";
        Application.LoadLevel("MoreGamesMenu");
      }
      else
      {
        if (manager.IsItemCollected == false)
        {
          manager.lastTransition[TransitionMenuType.transition_MoreGamesAndroid] = "StartMenu";
          // Before the collection status loads, StartMenu is stored under the more-games entry and
          // MoreGamesMenu under the secret-room entry of lastTransition.
          manager.lastTransition[TransitionMenuType.transition_SecretRoom] = "MoreGamesMenu";
          Application.LoadLevel("ItemCollectionStatus");
        }
        else
        {
          GameObject loadPrefab = Instantiate(Resources.Load(GameConstants.AlertPrefabName, typeof(GameObject))) as GameObject;
          loadPrefab.AddComponent<LoadingScreenController>();
          loadPrefab.GetComponent<AlertUIController>().SetAlertState(UIMiniMenuState.state_Loading);

          // The flag is set before loading, so this menu shown again after the secret room takes
          // the more-games branch.
          manager.IsSecretRoom = true;
          Application.LoadLevel("SecretRoom");
        }
      }
    }
    //-----------------------------------------------------------------------------
  }
}
