/*
 * Drives the walkthroughs screen: the navigation buttons, the Android back key, and the left and
 * right arrows that page the three-tile strip owned by WalkthroughsPrefabsController. After the
 * strip is first set up, and after each arrow press, CheckButtons hides the arrow at either end of
 * the level list.
 */
using UnityEngine;
namespace EscapeEngine.UILogic
{
 public class WalkthroughsMenuController : MonoBehaviour
 {
  public WalkthroughsPrefabsController walkUIController = null;
  public GameObject leftButton = null;
  public GameObject rightButton = null;
  //-----------------------------------------------------------------------------
  private void Start()
  {
   // Calling the strip's Start here ensures StartPrefabIndex is set before CheckButtons reads it;
   // the strip's wasInit flag turns Unity's own later Start call into a no-op.
   walkUIController.Start();
   CheckButtons();
  }
  //-----------------------------------------------------------------------------
  private void CheckButtons()
  {
   if (walkUIController.StartPrefabIndex == 0)
   {
    leftButton.SetActive(false);
   }
   else
   {
    leftButton.SetActive(true);
   }
   // The fixed 3 matches the strip's three visible tiles, and a secret room adds one more start
   // position. E.g. 10 levels give a last start of 7, or 8 with the secret room, so the right
   // arrow hides at that index.
   int lastStartIndex = PackConfigManager.Instance.GetFullLevelList().Count - 3;
   if (walkUIController.isSecretRoom == true)
   {
    lastStartIndex += 1;
   }
   if (walkUIController.StartPrefabIndex >= lastStartIndex)
   {
    rightButton.SetActive(false);
   }
   else
   {
	rightButton.SetActive(true);
   }
  }
  //-----------------------------------------------------------------------------
  private void Update()
  {
   // The Android back key acts like the on-screen back button.
   if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
   {
    OnBackButtonClick();
   }
  }
  //-----------------------------------------------------------------------------
  // Back button clicked. Go back to the previous menu
  public void OnBackButtonClick()
  {
   GameManager.Instance.AudioManager.PlaySound("Tap the screen");

   if (GameManager.Instance.GameMenuController != null)
   {
    // The target is the walkthroughs entry of lastTransition; GameMenuController is used when
    // present, otherwise the scene is loaded directly.
    GameManager.Instance.GameMenuController.MakeTransition(GameManager.Instance.lastTransition[TransitionMenuType.transition_Walkthroughs]);
   }
   else
   {
    Application.LoadLevel(GameManager.Instance.lastTransition[TransitionMenuType.transition_Walkthroughs]);
   }
  }
  //-----------------------------------------------------------------------------
  // Bonus Menu button clicked. Go to Bonus Menu
  public void OnBonusMenuClick()
  {
   GameManager.Instance.AudioManager.PlaySound("Tap the screen");
   if (GameManager.Instance.GameMenuController != null)
   {
    GameManager.Instance.GameMenuController.MakeTransition("BonusMenu");
   }
   else
   {
    Application.LoadLevel("BonusMenu");
   }
  }
  //-----------------------------------------------------------------------------
  // More Games button clicked. Go to More Games Menu
  public void OnMoreGamesClick()
  {
   GameManager.Instance.AudioManager.PlaySound("Tap the screen");
   if (GameManager.Instance.GameMenuController != null)
   {
    // "WalkthroughsMenu" is stored as the more-games entry before leaving, on both paths.
    GameManager.Instance.lastTransition[TransitionMenuType.transition_MoreGamesAndroid] = "WalkthroughsMenu";
    GameManager.Instance.GameMenuController.MakeTransition("MoreGamesMenu");
   }
   else
   {
    GameManager.Instance.lastTransition[TransitionMenuType.transition_MoreGamesAndroid] = "WalkthroughsMenu";
    Application.LoadLevel("MoreGamesMenu");
   }
  }
  //-----------------------------------------------------------------------------
  // Left Side Level arrow clicked.
  public void OnLeftButtonClick()
  {
   GameManager.Instance.AudioManager.PlaySound("Tap the screen");

   if (walkUIController != null)
   {
    // The left arrow asks for the previous start index with bMoveToLeft false, so the tiles slide
    // right; the strip ignores the request at index 0 or while a slide is running.
    walkUIController.MovePrefabsToSide(walkUIController.StartPrefabIndex - 1, false);
    CheckButtons();
   }
  }
  //-----------------------------------------------------------------------------
  // Right Side Level arrow clicked.
  public void OnRightButtonClick()
  {
   GameManager.Instance.AudioManager.PlaySound("Tap the screen");

   if (walkUIController != null)
   {
    walkUIController.MovePrefabsToSide(walkUIController.StartPrefabIndex + 1, true);
    CheckButtons();
   }
  }
  //-----------------------------------------------------------------------------
  public void OnFacebookButtonClick()
  {
   GameManager.Instance.AudioManager.PlaySound("Tap the screen");
  }
  //-----------------------------------------------------------------------------
 }
}
