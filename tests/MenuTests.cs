/*
 * xUnit tests for the level-select, walkthrough and win menus. Engine state is set up with Host
 * commands such as "complete N" and "collect", or with GameManager fields. The tests then check
 * the loaded level, the transitions recorded in GameManager.lastTransition, and the captions of
 * the walkthrough cards in view. Strip movement is checked both animated, where "wait 0.6" lets
 * each move finish, and with animation wired off, where the cards move at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using EscapeEngine;
using EscapeEngine.UILogic;
using Xunit;

public class MenuTests : EngineTest
{
	/// <summary>
	/// These are the captions the strip shows once it has opened after level 4 is completed.
	/// </summary>
	private static readonly string[] FromLevel4 = { "The Garden", "The Greenhouse", "The Clock Tower" };

	// The captions of the walkthrough cards in view, left to right
	private static string[] Cards()
	{
		// A card whose local x lies within 251 of the centre counts as in view. Sorting by x then
		// gives the cards' left-to-right order.
		return Host.objects.Where(card => card.GetComponent<WalkthroughsUIController>() != null && Math.Abs(card.transform.localPosition.x) < 251.0f)
			.OrderBy(card => card.transform.localPosition.x).Select(card => card.GetComponent<UILabel>().text).ToArray();
	}

	[Fact]
	public void LockedLevelLeadsToTheBonusMenuAndAClosedOneDoesNothing()
	{
		// Tapping Level1 leaves the level-select scene loaded, while the locked Level3 opens
		// BonusMenu and records level select as the place it came from.
		Run("open SelectLevelMenu", "tap Level1");
		Assert.Equal("SelectLevelMenu", Level);

		Run("tap Level3");
		Assert.Equal("BonusMenu", Level);
		Assert.Equal("SelectLevelMenu", GameManager.Instance.lastTransition[TransitionMenuType.transition_Bonus]);
	}

	[Fact]
	public void OpenLevelLoadsItsSceneBehindTheLoadingAlert()
	{
		// Unlocking pack 2 makes level 7 available. Setting IsSecretRoom first lets the test check
		// that loading the level clears it.
		PackConfigManager.Instance.UnlockPack(2);
		GameManager.Instance.IsSecretRoom = true;
		WatchLoadingAlert();
		Run("complete 7", "open SelectLevelMenu", "tap Level7");
		// Tile Level7 loads the scene named "Level8". The watcher sees the loading text when that
		// scene loads, then the alert being destroyed.
		Assert.Equal("Level8", Level);
		Assert.False(GameManager.Instance.IsSecretRoom);
		Assert.Equal(new[] { "Loading...", "destroyed" }, LoadWatcher.seen);
	}

	[Fact]
	public void StripOpensAtTheLastCompletedLevelPulledBackToFillThreeCards()
	{
		Run("complete 4", "open WalkthroughsMenu");
		Assert.Equal(FromLevel4, Cards());

		Run("complete 10", "open WalkthroughsMenu");
		Assert.Equal(new[] { "The Harbour", "The Lighthouse", "The Ship" }, Cards());
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ArrowsMoveTheStripOneLevelAnimatedOrAtOnce(bool useAnimation)
	{
		string[] fromLevel5 = { "The Greenhouse", "The Clock Tower", "The Chapel" };
		Run("complete 4", "open WalkthroughsMenu");
		// Host.Wire sets the strip's useAnimation field before any arrow is tapped.
		Host.Wire(Get<WalkthroughsPrefabsController>("Strip"), "useAnimation", useAnimation);

		Run("tap Right");
		// With animation on, the cards have not moved yet when the tap returns. After two taps,
		// each followed by a wait, both modes show the same three cards.
		Assert.Equal(useAnimation ? FromLevel4 : fromLevel5, Cards());
		Run("wait 0.6", "tap Right", "wait 0.6");
		Assert.Equal(new[] { "The Clock Tower", "The Chapel", "The Crypt" }, Cards());

		Run("tap Left", "wait 0.6", "tap Left", "wait 0.6");
		Assert.Equal(FromLevel4, Cards());
	}

	[Theory]
	[InlineData(true, 10)]
	[InlineData(false, 9)]
	public void ArrowsHideAtTheStripsEnds(bool isSecretRoom, int lastStart)
	{
		Run("open WalkthroughsMenu");
		WalkthroughsPrefabsController strip = Get<WalkthroughsPrefabsController>("Strip");
		strip.isSecretRoom = isSecretRoom;
		Host.Wire(strip, "useAnimation", false);
		Assert.False(Find("Left").activeSelf);
		// Moving left from the start keeps StartPrefabIndex at 0.
		strip.MovePrefabsToSide(-1, false);
		Assert.Equal(0, strip.StartPrefabIndex);

		for (int move = 0; move < 12; ++move)
			Run("tap Right");
		// A target one past the end is clamped to lastStart. The secret room adds one card, so
		// lastStart is 10 with it and 9 without it.
		strip.MovePrefabsToSide(lastStart + 1, true);
		Assert.Equal(lastStart, strip.StartPrefabIndex);
		Assert.False(Find("Right").activeSelf);
		Assert.True(Find("Left").activeSelf);
	}

	[Fact]
	public void SecretRoomCardIsLockedUntilAllItemsAreCollected()
	{
		Func<UIScrollItemState> secretRoom = () => Host.objects.First(card => card.GetComponent<UILabel>()?.text == "Secret Room").GetComponent<WalkthroughsUIController>().GetItemState();
		Run("complete 11", "open WalkthroughsMenu", "tap Right", "wait 0.6");
		Assert.Equal(new[] { "The Lighthouse", "The Ship", "Secret Room" }, Cards());
		Assert.Equal(UIScrollItemState.item_Lock, secretRoom());

		// The card is read again after the strip has moved away and back, and only then is it
		// expected to be open.
		Run("collect", "tap Left", "wait 0.6", "tap Right");
		Assert.Equal(UIScrollItemState.item_Open, secretRoom());
	}

	[Theory]
	[InlineData("tap Back", true)]
	[InlineData("back", true)]
	[InlineData("tap Back", false)]
	public void BackReturnsToTheScreenThatOpenedTheWalkthroughs(string command, bool hasMenuController)
	{
		// Opening the walkthroughs from BonusMenu makes BonusMenu the screen that Back must return
		// to. The third row clears GameMenuController to check that the Back button still works
		// without it.
		Run("open BonusMenu", "open WalkthroughsMenu");
		if (hasMenuController)
			Assert.Same(Get<GameMenuController>("Menu"), GameManager.Instance.GameMenuController);
		else
			GameManager.Instance.GameMenuController = null;
		Run(command);
		Assert.Equal("BonusMenu", Level);
	}

	[Fact]
	public void WalkthroughButtonsLeadToBonusAndMoreGamesOrOnlySound()
	{
		Run("open WalkthroughsMenu", "tap Bonus");
		Assert.Equal("BonusMenu", Level);

		Run("open WalkthroughsMenu", "tap MoreGames");
		Assert.Equal("MoreGamesMenu", Level);
		Assert.Equal("WalkthroughsMenu", GameManager.Instance.lastTransition[TransitionMenuType.transition_MoreGamesAndroid]);

		Run("open WalkthroughsMenu");
		// The Facebook button only logs a sound and leaves the walkthroughs loaded.
		Assert.Equal("Sound: Tap the screen", Logged(() => Run("tap Facebook")));
		Assert.Equal("WalkthroughsMenu", Level);
	}

	[Theory]
	[InlineData(true, false, "tap Proceed", "You found the way out of the secret room. Well done!", "MoreGamesMenu")]
	[InlineData(false, false, "back", "You escaped! Find every item to open the secret room.", "ItemCollectionStatus")]
	[InlineData(false, true, "tap Proceed", "You escaped and found every item. The secret room is open!", "SecretRoom")]
	public void WinMenuShowsTheMentorTextAndProceeds(bool isSecretRoom, bool isItemCollected, string command, string mentor, string nextLevel)
	{
		GameManager.Instance.IsSecretRoom = isSecretRoom;
		GameManager.Instance.IsItemCollected = isItemCollected;
		WatchLoadingAlert();
		Run("open WinGameMenu");
		Assert.Equal(mentor, Get<UILabel>("Mentor").text);

		Run(command);
		Assert.Equal(nextLevel, Level);
		// IsSecretRoom ends true when the player either came from the secret room or has collected
		// every item.
		Assert.Equal(isSecretRoom || isItemCollected, GameManager.Instance.IsSecretRoom);
		Assert.Equal(nextLevel == "SecretRoom" ? new[] { "Loading...", "destroyed" } : new string[0], LoadWatcher.seen);
		Assert.Equal(nextLevel == "SecretRoom" ? null : "StartMenu", GameManager.Instance.lastTransition.GetValueOrDefault(TransitionMenuType.transition_MoreGamesAndroid));
		Assert.Equal(nextLevel == "ItemCollectionStatus" ? "MoreGamesMenu" : null, GameManager.Instance.lastTransition.GetValueOrDefault(TransitionMenuType.transition_SecretRoom));
	}
}
