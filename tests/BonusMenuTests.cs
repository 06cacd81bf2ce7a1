/*
 * xUnit tests for the bonus menu. Each test changes engine state directly or buys products through
 * Store with a preset NextAnswer. It then drives the menu with Host commands such as "open", "tap"
 * and "offline", and checks what Host.Show prints for each tile and what the shared alert says.
 * The pack tiles and the all-in tile are checked from three sides: the state they open in, what a
 * tap does for each store answer, and the texts each tile state shows.
 */
using System;
using System.Linq;
using EscapeEngine;
using EscapeEngine.UILogic;
using Xunit;

public class BonusMenuTests : EngineTest
{
	private const string Failed = "The purchase failed. Try again later.";

	[Fact]
	public void AllInTileShowsItsTextsOrTheDownloadWidget()
	{
		Run("open BonusMenu");
		AllInPackageUIController tile = Get<AllInPackageUIController>("AllPacks");

		tile.SetAllInPackageState(UIPackageInState.packageIn_DownloadingPause);
		Assert.Equal(new[] { "AllPacks: packageIn_DownloadingPause", "AllPacks.download: [download_play]", "AllPacks.download.caption: \"Download paused\"", "AllPacks.download.status: \"0%\"" }, Lines("AllPacks"));

		tile.SetAllInPackageState(UIPackageInState.packageIn_Downloading);
		// The progress is clamped to 0..100 on screen: 140 prints "100%" here, and -5 prints "0%"
		// below.
		tile.SetDownloadingProgress(140);
		Assert.Equal(new[] { "AllPacks: packageIn_Downloading", "AllPacks.download: [download_pause]", "AllPacks.download.caption: \"Downloading...\"", "AllPacks.download.status: \"100%\"" }, Lines("AllPacks"));
		tile.SetDownloadingProgress(-5);
		Assert.Equal("AllPacks.download.status: \"0%\"", Lines("AllPacks.download.status")[0]);

		tile.SetAllInPackageState(UIPackageInState.packageIn_DownloadingFail);
		// In the fail state the download child shows only its fail label, with no caption or
		// status line.
		Assert.Equal(new[] { "AllPacks: packageIn_DownloadingFail", "AllPacks.download: [download_retry]", "AllPacks.download.fail: \"Tap to retry\"" }, Lines("AllPacks"));

		tile.SetAllInPackageState(UIPackageInState.packageIn_Purchased);
		tile.SetCaption("Bundle");
		Assert.Equal(new[] { "AllPacks: packageIn_Purchased", "AllPacks.caption: \"Bundle\"", "AllPacks.text1: \"Packs 1 to 3\"", "AllPacks.text2: \"No ads\"" }, Lines("AllPacks"));
	}

	[Fact]
	public void MenuOpensWithEachPackAndTheBundleOwnedOrLocked()
	{
		PackConfigManager.Instance.UnlockPack(2);
		Run("open BonusMenu");
		// The colon in "AllPacks:" keeps only the tile's own line and drops child lines such as
		// "AllPacks.download".
		Assert.Equal(new[] { "Pack1: pack_Lock", "Pack2: pack_Purchased", "Pack3: pack_Lock", "AllPacks: packageIn_Lock" }, Lines("Pack").Concat(Lines("AllPacks:")));

		PackConfigManager.Instance.UnlockPack(1);
		PackConfigManager.Instance.UnlockPack(3);
		Run("open BonusMenu");
		Assert.Equal("AllPacks: packageIn_Lock", Lines("AllPacks:")[0]);

		GameManager.Instance.bIsAdsEnabled = false;
		Run("open BonusMenu");
		Assert.Equal("AllPacks: packageIn_Purchased", Lines("AllPacks:")[0]);
	}

	[Fact]
	public void OwnedPackTileOpensLevelSelectAtThePacksFirstLevel()
	{
		PackConfigManager.Instance.UnlockPack(2);
		Run("open BonusMenu", "tap Pack2");
		Assert.Equal("SelectLevelMenu", Level);
		// Index 6 is the level-select start level the test expects for Pack2.
		Assert.Equal(6, GameManager.Instance.forcedUIStartLevelIndex);
	}

	[Fact]
	public void PackTileUnlocksAPackPaidNowOrBefore()
	{
		Run("open BonusMenu");
		Store.NextAnswer = StoreAnswer.Paid;
		Run("tap Pack1");
		Assert.Equal("Pack 1: purchased. Thank you!", Alert());
		// After Pack1 is bought, entry 3 of the full level list becomes open.
		Assert.Equal(LevelState.Level_Open, PackConfigManager.Instance.GetFullLevelList()[3].CurrentLevelState);

		Store.NextAnswer = StoreAnswer.Paid;
		// This payment is made outside the menu, so the later tap unlocks Pack3 with no thank-you
		// alert.
		Store.Buy("Pack3", answer => { });
		Run("tap Pack3");
		Assert.Null(Alert());
		Assert.Equal(new[] { "Pack1: pack_Purchased", "Pack2: pack_Lock", "Pack3: pack_Purchased" }, Lines("Pack"));
	}

	[Theory]
	[InlineData("Pack1", "offline", "No internet connection. Try again later.")]
	[InlineData("Pack1", "Failed", Failed)]
	[InlineData("Pack1", "Canceled", null)]
	[InlineData("AllPacks", "offline", "No internet connection. Try again later.")]
	[InlineData("AllPacks", "Failed", Failed)]
	[InlineData("AllPacks", "Canceled", null)]
	public void TileLeftUnpaidKeepsEverythingLocked(string tile, string answer, string alert)
	{
		Run("open BonusMenu");
		// The offline rows still set Paid, so the packs staying locked shows the connection check
		// stops the tap before the store is asked.
		Store.NextAnswer = answer == "offline" ? StoreAnswer.Paid : Enum.Parse<StoreAnswer>(answer);
		if (answer == "offline")
			Run("offline");
		Run("tap " + tile);
		Assert.Equal(alert, Alert());
		Assert.Equal(new[] { "Pack1: pack_Lock", "Pack2: pack_Lock", "Pack3: pack_Lock", "AllPacks: packageIn_Lock" }, Lines("Pack").Concat(Lines("AllPacks:")));
		Assert.True(GameManager.Instance.bIsAdsEnabled);
	}

	[Theory]
	[InlineData("", StoreAnswer.Paid, "All packs and no ads: purchased. Thank you!")]
	[InlineData("AllPacks", StoreAnswer.Failed, null)]
	[InlineData("Pack1 Pack2 Pack3 RemoveAds", StoreAnswer.Failed, null)]
	[InlineData("Pack1 Pack2 Pack3", StoreAnswer.Failed, Failed)]
	public void AllInTileUnlocksPacksOneToThreeAndTurnsAdsOffOncePaid(string paidBefore, StoreAnswer answer, string alert)
	{
		// RemoveEmptyEntries makes the "" row buy nothing beforehand.
		foreach (string product in paidBefore.Split(' ', StringSplitOptions.RemoveEmptyEntries))
		{
			Store.NextAnswer = StoreAnswer.Paid;
			Store.Buy(product, paid => { });
		}
		Store.NextAnswer = answer;
		Run("open BonusMenu", "tap AllPacks");

		// Only the Failed alert leaves things locked. For example, row 4 has the packs paid but
		// not RemoveAds, and a Failed answer gives that alert, so ads stay on and Pack3 stays
		// locked. Rows 2 and 3 fail silently yet still unlock, because the products were paid
		// before.
		bool unlocked = alert != Failed;
		Assert.Equal(alert, Alert());
		Assert.Equal(!unlocked, GameManager.Instance.bIsAdsEnabled);
		Assert.Equal(unlocked ? "Pack3: pack_Purchased" : "Pack3: pack_Lock", Lines("Pack3")[0]);
		Assert.Equal(unlocked ? "AllPacks: packageIn_Purchased" : "AllPacks: packageIn_Lock", Lines("AllPacks:")[0]);
	}

	[Fact]
	public void AllInTileWithEverythingOwnedOnlyRefreshesTheMenu()
	{
		for (int pack = 1; pack <= 3; ++pack)
			PackConfigManager.Instance.UnlockPack(pack);
		GameManager.Instance.bIsAdsEnabled = false;
		Run("open BonusMenu", "offline");
		// Forcing the tile back to locked makes the refresh visible. The tap, even while offline,
		// must restore it to purchased without any alert.
		Get<AllInPackageUIController>("AllPacks").SetAllInPackageState(UIPackageInState.packageIn_Lock);

		Run("tap AllPacks");
		Assert.Null(Alert());
		Assert.Equal("AllPacks: packageIn_Purchased", Lines("AllPacks:")[0]);
	}
}
