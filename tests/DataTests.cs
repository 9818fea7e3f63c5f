/*
 * Checks persistence and store-facing code. PlayerStorage saves to PlayerPrefs and reads back, and
 * PersistedInt raises change events. Billing callbacks change GameSession's profile and show
 * messages. The in-app ids map both ways, the ad managers check readiness and interstitial
 * spacing, and StatAgent logs events.
 */
using UnityEngine;
using Xunit;

public class DataTests : EngineTest
{
    [Fact]
    public void StorageIsSavedEncryptedAndReadBackByANewInstance()
    {
        var storage = new PlayerStorage();
        storage.SetInt("coins", 42);
        storage.SetString("name", "duck");
        storage.Save();
        // The saved PlayerPrefs string must not contain the key name as plain text.
        Assert.DoesNotContain("coins", PlayerPrefs.GetString("game_storage_data"));

        // A second instance reads back what the first saved. A key that was never set reports
        // HasKey false and yields the given default.
        var again = new PlayerStorage();
        Assert.Equal(42, again.GetInt("coins", 0));
        Assert.Equal("duck", again.GetString("name"));
        Assert.False(again.HasKey("lives"));
        Assert.Equal(3, again.GetInt("lives", 3));
    }

    [Fact]
    public void PersistedIntKeepsItsValueAndSkipsAnUnchangedOne()
    {
        var score = new PersistedInt("score", 5);
        Assert.Equal(5, score.Value);
        var changes = 0;
        score.ChangeHandlers += () => changes++;

        score.Value = 9;
        // Setting the same value again raises no change, so the handler count stays at 1.
        score.Value = 9;

        Assert.Equal(1, changes);
        // A new PersistedInt under the same key loads 9 and ignores its default of 5.
        Assert.Equal(9, new PersistedInt("score", 5).Value);
        // Reading "score" straight from PlayerStorage does not give 9, so the value is not kept
        // there as a plain int under that key.
        Assert.NotEqual(9, PlayerStorage.Instance.GetInt("score", 0));
    }

    [Fact]
    public void StoreEventsChangeTheProfile()
    {
        // The purchase and cancel handlers open a MessagePopup, which needs its prefab registered
        // first.
        RegisterMessagePopup();
        var profile = GameSession.Instance.Profile;
        var money = profile.TotalMoney.Value;
        Assert.Equal(0, profile.UnlockedGame.Value);

        BillingHandler.OnItemPurchased(BillingItems.SmallPack);
        // SmallPack adds 100000 and shows a popup titled "Congratulations!".
        Assert.Equal(money + 100000, profile.TotalMoney.Value);
        Assert.Equal("Congratulations!", ShownMessage()[0]);
        BillingHandler.OnItemPurchased(BillingItems.FullGame);
        Assert.Equal(1, profile.UnlockedGame.Value);
        BillingHandler.OnItemRefunded(BillingItems.FullGame);
        Assert.Equal(0, profile.UnlockedGame.Value);
        BillingHandler.OnItemRestore(BillingItems.FullGame);
        Assert.Equal(1, profile.UnlockedGame.Value);
        BillingHandler.OnItemCanceled(BillingItems.BigPack);
        Assert.Equal(new[] { "Billing", "The purchase was canceled!" }, ShownMessage());

        // None of these change the money: refunding SmallPack, restoring BigPack and buying an
        // unknown item id.
        BillingHandler.OnItemRefunded(BillingItems.SmallPack);
        BillingHandler.OnItemRestore(BillingItems.BigPack);
        BillingHandler.OnItemPurchased("unknown");
        Assert.Equal(money + 100000, profile.TotalMoney.Value);
        // A second refund of FullGame still leaves UnlockedGame at 0.
        BillingHandler.OnItemRefunded(BillingItems.FullGame);
        Assert.Equal(0, profile.UnlockedGame.Value);
    }

    [Fact]
    public void InAppsMapIdsBothWaysAndWarnOnAnUnknownOne()
    {
        var mapping = new InAppsMapping();
        mapping.AddMapping(BillingItems.FullGame, "store.full");
        // Two store ids map to the same game id.
        mapping.AddMapping(BillingItems.FullGame, "store.other");

        // The game-to-store direction returns the first id added.
        Assert.Equal("store.full", mapping.ToStoreId(BillingItems.FullGame));
        Assert.Equal(BillingItems.FullGame, mapping.ToGameId("store.other"));
        // id starts non-null, so the Null check below proves that the failed lookup returned null.
        string id = "";
        Assert.Contains("Can't find product with store id: store.none", Logged(() => id = mapping.ToGameId("store.none")));
        Assert.Null(id);
    }

    [Fact]
    public void AdsShowOnlyWhenReadyAndInterstitialsKeepTenMinutesApart()
    {
        // Before Init, neither manager shows an ad.
        Assert.False(VideoAdManager.ShowAd());
        Assert.False(InterstitialAdManager.ShowAd(true, true));

        VideoAdManager.Init("app", "zone");
        Assert.True(VideoAdManager.ShowAd());
        Assert.True(InterstitialAdManager.ShowAd(true, true));
        // Right after a shown interstitial, a plain call is refused. A 599 s frame is still too
        // soon, and two more seconds (601 s in all) pass the ten-minute gap.
        Assert.False(InterstitialAdManager.ShowAd());
        Frames(1, 599);
        Assert.False(InterstitialAdManager.ShowAd());
        Frames(1, 2);
        Assert.True(InterstitialAdManager.ShowAd());
        // With the first argument true, another interstitial shows straight after the last one.
        Assert.True(InterstitialAdManager.ShowAd(true));
    }

    [Fact]
    public void StatAgentLogsEventsAndWarnsOnASecondInit()
    {
        var log = Logged(() =>
        {
            StatAgent.Init(new StatAgentStub());
            StatAgent.Instance.LogEvent("start");
            StatAgent.Instance.BeginTimedEvent("level");
            StatAgent.Instance.EndTimedEvent("level");
            // Calling Init a second time logs a warning instead of throwing.
            StatAgent.Init(new StatAgentStub());
        });

        Assert.Contains("event: start", log);
        Assert.Contains("begin timed event: level", log);
        Assert.Contains("end timed event: level", log);
        Assert.Contains("StatAgent already initialized!", log);
    }
}
