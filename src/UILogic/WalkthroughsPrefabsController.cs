/*
 * Keeps a strip of level tiles that show consecutive entries of the full level list, optionally
 * followed by a secret-room tile. Start places the first tile at the last completed level, pulled
 * back so a full set fits before the end, and fills each tile through LoadLevelInformation.
 * MovePrefabsToSide shifts the strip by one level: it either refills every tile at once, or loads
 * the spare tile off screen and lets Update slide all tiles for moveTime seconds. When the slide
 * ends, the tile array is rotated so the spare takes a slot, the tile pushed out becomes the new
 * spare, and positions are snapped back.
 */
using System;
using UnityEngine;

namespace EscapeEngine.UILogic
{
 //#####################################################################################
 //#####################################################################################
 public class WalkthroughsPrefabsController : MonoBehaviour
 {
  //-----------------------------------------------------------------------------
  [SerializeField]
  private float minXPosition = -250.0f;
  [SerializeField]
  private float maxXPosition =  250.0f;
  [SerializeField]
  private float distanceBetweenPrefabs = 250.0f;
  [SerializeField]
  private float moveTime = 0.5f;

  // Preffab's array which contain the prefabs which have to shift to the left/right
  [SerializeField]
    private GameObject[] prefabLevelList = null;

  // The prefab which have to be on the minimum/maximum index from the active prefabsArray
  [SerializeField]
    private GameObject additionalLevelPrefab = null;

  // Animate the shift of the prefabs
  [SerializeField]
    private bool useAnimation = false;

  // Default active prefabs count
  private int activePrefabsCount = 3;
  //-----------------------------------------------------------------------------
  public bool isSecretRoom = false;
  /// <summary>
  /// leftTime counts down the running slide; currentStep is the distance moved in the current
  /// frame.
  /// </summary>
  private float leftTime = 0.0f;
  private float currentStep = 0.0f;
  private bool isMoveLeft = false;

  /// <summary>
  /// isMove blocks new moves until the slide ends; wasInit makes Start do its setup once, even when
  /// it is called twice.
  /// </summary>
  private bool isMove = false;
  private bool wasInit = false;

  // The levels count
  private int levelsCount = 0;

  private int startPrefabsIndex = 0;
  //-----------------------------------------------------------------------------
  // Interface
  public int StartPrefabIndex { get { return startPrefabsIndex; }}
  //-----------------------------------------------------------------------------
  public void Start()
  {
   if (wasInit == true)
    return;

   // E.g. with 10 levels and last completed index 8, indexToEnd is 1, so the start becomes 7 and
   // the tiles show 7, 8 and 9; a start of 6 gives indexToEnd 3 and is kept.
   startPrefabsIndex = PackConfigManager.Instance.GetLastCompletedFullLevelIndex();
   // In the end we must show the full set of active prefabs. We must make the min index equal (countLevels - 3)
   int indexToEnd = PackConfigManager.Instance.GetFullLevelList().Count - 1 - startPrefabsIndex;
   if (indexToEnd < activePrefabsCount)
   {
    startPrefabsIndex = PackConfigManager.Instance.GetFullLevelList().Count - activePrefabsCount;
   }
   
   for (int i = 0; i < prefabLevelList.Length; ++i)
   {
    LoadLevelInformation(prefabLevelList[i], startPrefabsIndex + i);
   }
   wasInit = true;
  }
  //-----------------------------------------------------------------------------
  // Interface
  public void MovePrefabsToSide(int nextLevelIndex, bool bMoveToLeft)
  {
   if (isMove == true)
    return;

   // move left
   if(bMoveToLeft == true)
   {
    int lastStartIndex = PackConfigManager.Instance.GetFullLevelList().Count - activePrefabsCount;
    if (isSecretRoom == true)
    {
     lastStartIndex += 1;
    }
    // The limit is checked against the current start rather than nextLevelIndex, so callers pass
    // the current start plus one.
    if (startPrefabsIndex >= lastStartIndex)
    {
     return;
    }

    if (useAnimation == false)
    {
     for (int i = 0; i < prefabLevelList.Length; ++i)
     {
      LoadLevelInformation(prefabLevelList[i], nextLevelIndex + i);
     }
     startPrefabsIndex = nextLevelIndex;
     return;
    }

    // Moving left, the spare gets the level that becomes the last of three visible tiles and is
    // placed one spacing to the right of the current last tile.
    LoadLevelInformation(additionalLevelPrefab, nextLevelIndex + 2);
    startPrefabsIndex = nextLevelIndex;
    additionalLevelPrefab.transform.localPosition = prefabLevelList[prefabLevelList.Length - 1].transform.localPosition + Vector3.right * distanceBetweenPrefabs;
   }
   // move right
   if (bMoveToLeft == false)
   {
     if (startPrefabsIndex == 0)
     {
         return;
     }

    if (useAnimation == false)
    {
     for (int i = 0; i < prefabLevelList.Length; ++i)
     {
      LoadLevelInformation(prefabLevelList[i], nextLevelIndex + i);
     }
     startPrefabsIndex = nextLevelIndex;
     return;
    }

    // Moving right, the spare gets the new first level and sits one spacing to the left of the
    // current first tile.
    LoadLevelInformation(additionalLevelPrefab, nextLevelIndex);
    startPrefabsIndex = nextLevelIndex;
    additionalLevelPrefab.transform.localPosition = prefabLevelList[0].transform.localPosition + Vector3.left * distanceBetweenPrefabs;
   }

   // The start index is already updated here, so StartPrefabIndex reports the new value while the
   // slide is still running.
   leftTime = moveTime;
   isMoveLeft = bMoveToLeft;   
   isMove = true;

  }
  //-----------------------------------------------------------------------------
  // Set level state and caption
  private void LoadLevelInformation(GameObject levelUIObject, int levelIndex)
  {
   levelUIObject.GetComponent<WalkthroughsUIClickController>().CurrentLevelIndex = levelIndex;
   WalkthroughsUIController UIComponent = levelUIObject.GetComponent<WalkthroughsUIController>();

   // An index equal to the list count is the slot after the last level. It shows the secret room
   // only when isSecretRoom is set; otherwise the tile keeps its previous content.
   if (levelIndex != PackConfigManager.Instance.GetFullLevelList().Count)
   {
    GameLevel level = PackConfigManager.Instance.GetFullLevelList()[levelIndex];

    switch (level.CurrentLevelState)
    {
     case LevelState.Level_Lock:
      UIComponent.SetItemState(UIScrollItemState.item_Lock);
      break;

     case LevelState.Level_Close:
      UIComponent.SetItemState(UIScrollItemState.item_Close);
      break;

     case LevelState.Level_Open:
      UIComponent.SetItemState(UIScrollItemState.item_Open);
      break;

     case LevelState.Level_Complete:
      UIComponent.SetItemState(UIScrollItemState.item_Complete);
      break;

     case LevelState.Level_Hidden:
      UIComponent.SetItemState(UIScrollItemState.item_Hidden);
      break;
    }
    UIComponent.SetBackgroundImage(level.LevelSceneName, true);
    UIComponent.SetItemCaption(Localization.Get(level.LevelName));
   }
   else if(isSecretRoom == true)
   {
    if(GameManager.Instance.IsItemCollected == true)
     UIComponent.SetItemState(UIScrollItemState.item_Open);
    else
     UIComponent.SetItemState(UIScrollItemState.item_Lock);
    UIComponent.SetBackgroundImage("SecretRoom", true);
    UIComponent.SetItemCaption(Localization.Get("secretRoom"));
   }
  }
  //-----------------------------------------------------------------------------
  private void Update()
  {
   if (isMove == false)
   {
    return;
   }

   // Each frame moves deltaTime/moveTime of a spacing, e.g. 0.02 / 0.5 * 250 = 10 units, so about
   // one full spacing is covered over moveTime; the last frame can overshoot, and the snap below
   // corrects it.
   currentStep = Time.deltaTime / moveTime * distanceBetweenPrefabs;
   leftTime -= Time.deltaTime;

   for (int i = 0; i < prefabLevelList.Length; ++i)
   {
    if (isMoveLeft == true)
    {
     prefabLevelList[i].transform.localPosition += Vector3.left * currentStep;
    }
    else
    {
     prefabLevelList[i].transform.localPosition += Vector3.right * currentStep;
    }
   }

   if (isMoveLeft == true)
   {
    additionalLevelPrefab.transform.localPosition += Vector3.left * currentStep;
   }
   else
   {
    additionalLevelPrefab.transform.localPosition += Vector3.right * currentStep;
   }

   if (leftTime <= 0.0f)
   {
    isMove = false;
    GameObject additionalObject;

    // Update ActiveObjectsList Indices
    if (isMoveLeft == true)
    {
     // Moving left, the first tile is now off screen: the others move down one slot, the spare
     // fills the last slot and the pushed-out tile becomes the spare.
     additionalObject = prefabLevelList[0];

     for (int i = 0; i < prefabLevelList.Length - 1; ++i)
      prefabLevelList[i] = prefabLevelList[i + 1];

     prefabLevelList[prefabLevelList.Length -1] = additionalLevelPrefab;
     additionalLevelPrefab = additionalObject;
    }
    else
    {
     additionalObject = prefabLevelList[prefabLevelList.Length -1];

     for (int i = prefabLevelList.Length -1; i > 0; --i)
      prefabLevelList[i] = prefabLevelList[i - 1];

     prefabLevelList[0] = additionalLevelPrefab;
     additionalLevelPrefab = additionalObject;
    }

    // Tiles are laid out from minXPosition at one spacing each, with the last one at maxXPosition;
    // with the defaults and three tiles that gives -250, 0 and 250. The spare keeps its off-screen
    // position.
    Vector3 pos = prefabLevelList[0].transform.localPosition;
    pos.x = minXPosition;

    for (int i = 0; i < prefabLevelList.Length - 1; ++i)
    {
     prefabLevelList[i].transform.localPosition = pos;
     pos.x += distanceBetweenPrefabs;
    }

    pos.x = maxXPosition;
    prefabLevelList[prefabLevelList.Length - 1].transform.localPosition = pos;

   }
  }
  //-----------------------------------------------------------------------------
 }
}
