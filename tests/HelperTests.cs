/*
 * Calls the game's helpers directly: the event bus, HTTP requests, URL parsing, payments, web
 * overlays, config and profile storage, the grid layout and the Android bridge. Most tests begin
 * with Fresh.Start so that statics and Host.Log start empty. Work that finishes over time is
 * awaited with Play.Until or Host.Frame. Android answers are set up beforehand in
 * AndroidJavaObject.Replies, and the calls that were made are read back from
 * AndroidJavaObject.Calls.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The helpers and the rules the game rests on, by direct calls.</summary>
public class HelperTests
{
    /// <summary>
    /// Serves as both the wallet and the payment callback. Balance changes only through AddBalance,
    /// and Result keeps the name of the last callback, or "none".
    /// </summary>
    private class Wallet : IWallet, IPaymentCallback
    {
        public int Balance;
        public string Result = "none";

        public int GetBalance() => Balance;

        public void AddBalance(int amount) => Balance += amount;

        public void SuccessPay() => Result = "success";

        public void FailPay() => Result = "fail";
    }

    [Fact]
    public void EventBusSubscribesPublishesAndUnsubscribesUnderEveryAlias()
    {
        Fresh.Start();
        List<object> seen = new List<object>();
        EventBus.EventCallback callback = data => seen.Add(data);

        // The subscribe, publish and unsubscribe names are used in mixed pairs ("A" added with
        // Watch and removed with Unlink), so all the names must reach one handler table.
        EventBus.Watch("A", callback);
        EventBus.Dispatch("A", 1);
        EventBus.Subscribe("B", callback);
        EventBus.Publish("B", 2);
        EventBus.Unlink("A", callback);
        EventBus.Unsubscribe("B", callback);
        // Both events now have no handlers, so these dispatches reach no one. Notify on a name
        // that was never registered must neither throw nor deliver, which leaves seen holding only
        // 1 and 2.
        EventBus.Fire("A", 3);
        EventBus.Broadcast("B", 4);
        EventBus.Notify("unknown", 5);

        Assert.Equal(new object[] { 1, 2 }, seen);
    }

    [Fact]
    public void EventBusRemovesOneOfTwoEqualSubscriptionsAndKeepsTheHead()
    {
        Fresh.Start();
        int calls = 0;
        EventBus.EventCallback callback = data => calls++;
        // The same delegate is registered twice under one name.
        EventBus.Watch("A", callback);
        EventBus.Watch("A", callback);

        // One Unlink removes only one of the two equal entries, so the dispatch still calls once;
        // the second Unlink removes the other, and the count stays at 1.
        EventBus.Unlink("A", callback);
        EventBus.Dispatch("A", null);
        Assert.Equal(1, calls);

        EventBus.Unlink("A", callback);
        EventBus.Dispatch("A", null);
        Assert.Equal(1, calls);
    }

    [Fact]
    public void HttpRequestGetsAndPostsToAServer()
    {
        using (ConfigServer server = new ConfigServer())
        {
            Fresh.Start();
            List<ResponseResult> results = new List<ResponseResult>();
            // GET fetches the config, and POST goes to /post, for which the server echoes "ok "
            // plus the body and records the X-Test header.
            HTTPRequest.CreateRequest().GetWithCallback(server.ConfigUrl, results.Add);
            HTTPRequest.CreateRequest().PostWithHeaders(server.Url + "post", System.Text.Encoding.UTF8.GetBytes("a=1"), new Dictionary<string, string> { { "X-Test", "yes" } }, results.Add);
            // Replies arrive only as frames run, so frames are played until both callbacks have
            // fired.
            Assert.True(Play.Until(() => results.Count == 2));

            Assert.All(results, r => Assert.Equal(HttpStatus.OK, r.Status));
            Assert.Contains(results, r => r.Text == ConfigServer.Demo);
            Assert.Contains(results, r => r.Text == "ok a=1");
            Assert.Contains("POST /post yes a=1", server.Requests);
            // No object named HTTPRequest may remain once both requests have answered.
            Assert.DoesNotContain(Host.Objects, go => go.name == "HTTPRequest");
        }
    }

    [Fact]
    public void HttpRequestGivesClientErrorOnTimeoutAndOnAnError()
    {
        // A 3000 ms server delay is longer than the 1 s TIME_OUT set below, so the GET must time
        // out.
        using (ConfigServer server = new ConfigServer { DelayMs = 3000 })
        {
            Fresh.Start();
            List<ResponseResult> results = new List<ResponseResult>();
            HTTPRequest slow = HTTPRequest.CreateRequest();
            slow.TIME_OUT = 1;
            slow.Get(server.ConfigUrl, results.Add);
            // Port 1 on loopback is expected to refuse the connection, so this POST fails with an
            // error.
            HTTPRequest.CreateRequest().POST("http://127.0.0.1:1/", new byte[] { 1 }, results.Add);
            Assert.True(Play.Until(() => results.Count == 2, 2f));

            // Both failures map to ClientError. One reply carries null text and the other a
            // non-empty error text.
            Assert.All(results, r => Assert.Equal(HttpStatus.ClientError, r.Status));
            Assert.Contains(results, r => r.Text == null);
            Assert.Contains(results, r => !string.IsNullOrEmpty(r.Text));
        }
    }

    [Fact]
    public void UrlMessageReadsSchemePathAndQuery()
    {
        // "game" appears twice and the later "4" wins. "%20" in a value decodes to a space. "flag"
        // has no '=' and gets no entry. The key "a%20b" stays undecoded, and its value stops at
        // the next '=', giving "x".
        UrlMessage message = new UrlMessage("uniwebview://close?game=3&name=lucky%20seven&flag&game=4&a%20b=x=y");

        Assert.Equal("uniwebview", message.Scheme);
        Assert.Equal("close", message.Path);
        Assert.Equal("4", message.Query["game"]);
        Assert.Equal("lucky seven", message.Query["name"]);
        Assert.False(message.Query.ContainsKey("flag"));
        Assert.Equal("x", message.Query["a%20b"]);
    }

    [Fact]
    public void UrlMessageWithoutSchemeSeparatorLeavesEverythingNull()
    {
        Fresh.Start();
        // Without a scheme separator, only Url is kept and an error is logged.
        UrlMessage message = new UrlMessage("close?game=3");

        Assert.Equal("close?game=3", message.Url);
        Assert.Null(message.Scheme);
        Assert.Null(message.Query);
        Assert.Contains(Host.Log, l => l.Contains("Bad url scheme"));
    }

    [Fact]
    public void PaymentGatePaysWhenTheBalanceCoversTheCostEvenExactly()
    {
        Wallet wallet = new Wallet { Balance = 150 };
        PaymentGate.ActivateUser(wallet);

        // With a balance of 150, a cost of 100 succeeds and leaves 50. The next cost of 50 equals
        // the balance and still pays, leaving 0.
        PaymentGate.TryPaySync(100, wallet);
        Assert.Equal("success", wallet.Result);
        Assert.Equal(50, wallet.Balance);

        PaymentGate.TryPayById(50, wallet);
        Assert.Equal(0, wallet.Balance);
    }

    [Fact]
    public void PaymentGateFailsWhenShortAndDoesNothingWhenNotActivated()
    {
        Fresh.Start();
        // Fresh.Start cleared the gate's initialized flag; ActivateWallet sets it again.
        Wallet wallet = new Wallet { Balance = 99 };
        PaymentGate.ActivateWallet(wallet);
        // A balance of 99 is short of 100, so FailPay runs and the balance stays unchanged.
        PaymentGate.TryPaySync(100, wallet);
        Assert.Equal("fail", wallet.Result);
        Assert.Equal(99, wallet.Balance);

        wallet.Result = "none";
        // Once deactivated, a payment calls neither callback and only logs the error checked
        // below.
        PaymentGate.DeactivateWallet(wallet);
        PaymentGate.TryPaySync(1, wallet);
        Assert.Equal("none", wallet.Result);
        Assert.Equal(99, wallet.Balance);
        Assert.Contains("Error: [SyncManager] Not initialization", Host.Log);
    }

    [Fact]
    public void WebViewManagerKeepsOneOverlayPerKeyAndClosesByKey()
    {
        Fresh.Start();
        WebViewManager manager = new WebViewManager();

        // A second open under the same key returns the first overlay, and only one web view is
        // shown.
        SlotView.WebOverlayManager first = manager.OpenTrayView("GAME", "https://portal.example/a");
        Assert.Same(first, manager.OpenTrayView("GAME", "https://portal.example/b"));
        Assert.True(manager.HasView("GAME"));
        Assert.False(manager.IsViewRegisteredKey("CASINO"));
        Assert.Single(UniWebView.Shown);

        // FocusView on a held key closes that view once a frame has run.
        manager.FocusView("GAME");
        Phone.Run(0.1f);
        Assert.False(manager.HasView("GAME"));
        Assert.Empty(UniWebView.Shown);

        // Neither key is held now, and each call logs an error line that is matched exactly below.
        manager.FocusView("GAME");
        manager.StopView("PUSH");
        Assert.Contains("Error: [WebViewManager] Manager not contain key :GAME", Host.Log);
        Assert.Contains("Error: CountLoginDemoPUSH", Host.Log);
    }

    [Fact]
    public void AnOverlayBuildsAFreshViewForEachShowAfterAClose()
    {
        Fresh.Start();
        // A throwaway Resources folder receives copies of the real web view prefab.
        string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "resources-" + System.Guid.NewGuid().ToString("N"));
        System.IO.Directory.CreateDirectory(System.IO.Path.Combine(folder, "prefabs"));
        string prefab = System.IO.File.ReadAllText(System.IO.Path.Combine(Fresh.ResourcesFolder, "prefabs", "WebViewPref.prefab"));
        // The bars the builders load.
        foreach (string prefix in new[] { "prefabs/", "\n", "currentActivity", "enableSound", "androidNotificationId" })
        {
            // Path.Combine with the "prefabs/" prefix writes into the subfolder created above,
            // while the other prefixes produce file names in the folder root.
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, prefix + "WebViewPref.prefab"), prefab);
        }
        Resources.Folder = folder;

        SlotView.WebOverlayManager overlay = new SlotView.WebOverlayManager("T");
        // Closing before anything has been shown must not throw.
        overlay.CloseToMenu();
        var openings = new (System.Action<string> Show, System.Action Close)[]
        {
            (url => overlay.ShowPageOrTab(url), overlay.CloseForLobby),
            (url => overlay.ShowPageOrNotification(url), overlay.CloseForNoInternet),
            (url => overlay.ShowEmptyFallback(url), overlay.CloseToStore),
            (url => overlay.ShowPageOrNewline(url), overlay.CloseWithFailure),
        };
        // Each show must produce exactly one view and each paired close must remove it, so every
        // show after a close has to build a fresh view.
        foreach (var opening in openings)
        {
            opening.Show("https://portal.example/x");
            Assert.Single(UniWebView.Shown);
            opening.Close();
            Assert.Empty(UniWebView.Shown);
        }
        System.IO.Directory.Delete(folder, true);
    }

    [Fact]
    public void WebUIFromItsPrefabDrawsWhenShownAndRunsItsActionOnAClick()
    {
        Fresh.Start();
        int clicks = 0;
        WebUI ui = WebUI.CreateUI();
        // The action passed to Init runs once for each click on the button.
        ui.Init(() => clicks++);
        ui.SetButtonRect(new Rect(0, 0, 100, 50), TextAnchor.MiddleLeft);
        // Before Show, a frame draws nothing.
        Host.Frame(0.03f);
        Assert.Empty(GUI.Drawn);

        ui.Show();
        // The click at (10, 10) falls inside the 100 by 50 rect at the origin, so the button
        // reports it and the action runs once.
        GUI.Click(10, 10);
        Host.Frame(0.03f);
        Assert.Equal(1, clicks);
        Assert.Single(GUI.Drawn);

        // After Hide the click reaches no button, and the assertion expects the component to
        // compare equal to null.
        ui.Hide();
        GUI.Click(10, 10);
        Host.Frame(0.03f);
        Assert.Equal(1, clicks);
        Assert.True(ui == null);
    }

    [Fact]
    public void GameConfigLoaderReadsConfigGamesBankItemsAndViewParams()
    {
        Fresh.Start();
        // The parser receives the JSON text of the "game" node of the casino config.
        Config config = GameConfigLoader.ParseConfigByKeys(ConfigNode.Parse(ConfigServer.Casino)["game"].ToString());
        Assert.False(config.isDemo);
        Assert.Equal("https://casino.example/lobby", config.redirect);
        Assert.Equal(1, config.configVersion);
        Assert.Equal("organic", config.installSource);

        // Games come back ordered by Id 1 to 6, so index 2 holds Id 3, which costs 150 and is
        // locked.
        List<GameItem> games = GameConfigLoader.LoadSortedGameItemsByKeys();
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, games.Select(g => g.Id));
        Assert.Equal(150, games[2].Cost);
        Assert.True(games[2].Locked);
        Assert.Equal("games/lucky-seven", games[2].UrlGame);

        List<PayItem> bank = GameConfigLoader.LoadBankPayItems();
        Assert.Equal(0.99f, bank[0].Cost);
        Assert.Equal(6000, bank[1].Value);

        // The landscape view params mark the background as expanded and place CoinsView at (700,
        // -60).
        List<ItemViewParam> view = GameConfigLoader.LoadViewLobbyViewParams(ScreenOrientation.Landscape);
        Assert.True(view.Single(v => v.Name == "background").Expanded);
        Assert.False(view.Single(v => v.Name == "CoinsView").Expanded);
        Assert.Equal(new Vector2(700, -60), view.Single(v => v.Name == "CoinsView").position);
    }

    [Fact]
    public void UserInfoStoreWritesNoOpenedGamesKeyForAnEmptyList()
    {
        Fresh.Start();
        // The profile's opened-games list is empty here.
        UserInfoStore.WriteProfileAllFields(new UserInfo { Coins = 5 });

        Assert.DoesNotContain("OpenGamesIds", PlayerPrefs.GetString("user_info"));
        UserInfo read = UserInfoStore.ReadProfileDefaultFields();
        // With the key left out of the saved JSON, reading gives an empty list rather than null.
        Assert.Empty(read.OpenGamesIds);
        Assert.Equal(5, read.Coins);
    }

    [Fact]
    public void GridLayoutPlacesCellsAndSizesTheScrollPerOrientation()
    {
        GridLayout grid = new GridLayout();
        // The portrait layout has three columns at x -230, 0 and 230, so index 3 starts a second
        // row at y -340, 235 below the first row's -105.
        grid.SetLayout(AppState.PortraitLayoutValues);
        Assert.Equal(new Vector2(-230, -105), grid.GetPosition(0));
        Assert.Equal(new Vector2(230, -105), grid.GetPosition(2));
        Assert.Equal(new Vector2(-230, -340), grid.GetPosition(3));
        Assert.Equal(new Vector2(170, 200), grid.GetSize());
        Assert.Equal(-457, grid.GetContentBottom(6));

        // The landscape layout has two columns at x -170 and 170 with rows 270 apart (-150, then
        // -420). Three cells take two rows and six take three, so the bottoms differ by one row:
        // -555 - 270 = -825.
        grid.SetLayout(AppState.LandscapeLayoutValues);
        Assert.Equal(new Vector2(170, -150), grid.GetPosition(1));
        Assert.Equal(new Vector2(-170, -420), grid.GetPosition(2));
        Assert.Equal(-825, grid.GetContentBottom(6));
        Assert.Equal(-555, grid.GetContentBottom(3));
    }

    [Fact]
    public void AndroidBridgeTurnsAnswerCodesIntoResults()
    {
        Fresh.Start();
        // The replies are keyed by the names the bridge asks for, with their numbers serving as
        // answer codes.
        AndroidJavaObject.Replies["lockScreenVisibility"] = 1;
        AndroidJavaObject.Replies[".txt"] = 0;
        AndroidJavaObject.Replies["isDemo"] = 7;
        AndroidJavaObject.Replies["GetInfo"] = 7;
        Assert.True(AndroidBridge.IsLockScreenVisible());
        Assert.False(AndroidBridge.CheckInternetAccess());
        Assert.True(AndroidBridge.IsDemoMode());
        Assert.False(AndroidBridge.HasPluginInfo());
        // A reply of 7 under "GetInfo" still gives false and logs that the plugin class is
        // missing.
        Assert.Contains("Error: [jar] not found com.info.plugin.Info", Host.Log);

        AndroidJavaObject.Replies["lockScreenVisibility"] = 5;
        AndroidJavaObject.Replies[".txt"] = 5;
        Assert.False(AndroidBridge.IsLockScreenVisible());
        Assert.True(AndroidBridge.CheckInternetAccess());

        AndroidBridge.SendTestNotification("hello");
        Assert.Contains(AndroidJavaObject.Calls, c => c.EndsWith(".TestNotification(null, hello, app_icon)"));
    }

    [Fact]
    public void NativeDataStoreStoresFetchesUnlessTheSentinelAndReadsWithDefaults()
    {
        Fresh.Start();
        // With no stored values, the reads return their default values.
        Assert.Equal("empty", NativeDataStore.ReferrerValue);
        Assert.Equal("newBuilder", NativeDataStore.ReadGameBuild());

        AndroidJavaObject.Replies["InternetReachabilityVerifier.Status: "] = "CountLoginCasino";
        // With this reply, FetchDemoStatus stores no isDemo key.
        NativeDataStore.FetchDemoStatus();
        Assert.False(PlayerPrefs.HasKey("isDemo"));

        AndroidJavaObject.Replies["GetRefer"] = "ref-1";
        NativeDataStore.FetchInstallReferrer();
        Assert.Equal("com.refermanager.InstallReferrerReceiver.GetRefer()", AndroidJavaObject.Calls.Last());
        // An "empty" reply does not overwrite the referrer that is already stored.
        AndroidJavaObject.Replies["GetRefer"] = "empty";
        NativeDataStore.FetchInstallReferrer();
        Assert.Equal("ref-1", NativeDataStore.ReferrerValue);
    }

    [Fact]
    public void ValidationControllerRequestsTheConfigAndTellsCasinoFromDemo()
    {
        using (ConfigServer server = new ConfigServer())
        {
            // The verifier checks an address expected to refuse, while the config comes from the
            // running server.
            Fresh.Scene("http://127.0.0.1:1/", server.ConfigUrl);
            Play.Until(() => GameCore.Instance != null);
            ValidationController validation = new ValidationController();
            Assert.False(validation.IsFinished);

            validation.LoadStateOnEnable();
            Assert.True(Play.Until(() => validation.IsFinished));
            // The server's demo config gives a UserType of 1.
            Assert.Equal(1, validation.UserType);

            // UserType follows the config applied last: a casino config turns it into 0 without
            // any new request.
            AppState.ApplyCasinoConfig(new Config { isDemo = false });
            Assert.Equal(0, validation.UserType);
        }
    }

    [Fact]
    public void ConfigMessageHandlerDispatchesNullOnFailuresAndNothingForASecondEqualConfig()
    {
        Fresh.Scene("http://127.0.0.1:1/", "http://127.0.0.1:1/");
        Play.Until(() => GameCore.Instance != null);
        List<object> dispatched = new List<object>();
        EventBus.Watch(EventBus.LoadMainConfigEvent, dispatched.Add);

        // A server error status, JSON without a "game" node, and text that is not JSON each
        // dispatch null, and none of them shows the server error panel.
        ConfigMessageHandler.HandleInitConfigMessage(new ResponseResult(HttpStatus.ServerError, "down"));
        ConfigMessageHandler.HandleInitConfigMessage(new ResponseResult(HttpStatus.OK, "{\"other\": 1}"));
        ConfigMessageHandler.HandleInitConfigMessage(new ResponseResult(HttpStatus.OK, "not json"));
        Assert.Equal(new object[] { null, null, null }, dispatched);
        Assert.False(ServerError.Inst.gameObject.activeSelf);
        Assert.Contains("Error: [init] game not found", Host.Log);
        Assert.Contains("Error: [init] config is null", Host.Log);

        // The same demo config arrives twice, but only the first is dispatched, which makes four
        // dispatches in all.
        ConfigMessageHandler.HandleInitConfigMessage(new ResponseResult(HttpStatus.OK, ConfigServer.Demo));
        ConfigMessageHandler.HandleInitConfigMessage(new ResponseResult(HttpStatus.OK, ConfigServer.Demo));
        Assert.Equal(4, dispatched.Count);
        Assert.True(((Config)dispatched[3]).isDemo);
        Assert.Contains("Error: [Config] Now we have valid config", Host.Log);
    }

    [Fact]
    public void SmallHelpersAnswerAsTheirCallersExpect()
    {
        Fresh.Start();
        // Each item is logged at error level. Host.Log holds nothing else, because Fresh.Start
        // emptied it.
        CollectionLogger.LogList<int>(new List<int> { 7, 8 });
        Assert.Equal(new[] { "Error: 7", "Error: 8" }, Host.Log.ToArray());
        Assert.True(NullChecks.IsNull(null));
        Assert.True(NullChecks.IsNotNull(new NullChecks()));
        // The screen metrics read whatever size Screen.Set gave.
        Screen.Set(720, 1280);
        Assert.Equal(720, ScreenMetrics.GetScreenWidth());
        Assert.Equal(1280, ScreenMetrics.ScreenHeight);

        // The conversion is checked through the Android calls it records: a constructor and then
        // the two setters.
        new Point2D { X = 55.7, Y = 37.6 }.ToAndroidLocation();
        Assert.Equal(new[] { "android.location.Location.new()", "android.location.Location.setLatitude(55.7)", "android.location.Location.setLongitude(37.6)" }, AndroidJavaObject.Calls);
        // 2 January 1970 at 01:01:01 is one day plus 3600 + 60 + 1 seconds, 90061 seconds in all.
        Assert.Equal(86400 + 3661, new DateTimeCustom { DD = 2, MM = 1, YYYY = 1970, Hours = 1, Minutes = 1, Seconds = 1 }.SecondsSinceUnixEpoch());
        Assert.Equal("https://portal.example/games/x", AtlasPathProvider.FormatPlayStoreUrl("games/x"));
        // Icons are loaded from the Resources folder that Fresh.Start set; an unknown name gives
        // null.
        Assert.Equal("game_3", ResourcesManager.GetIcon("game_3").name);
        Assert.Null(ResourcesManager.GetIcon("missing"));
        // The timestamp must fall within two seconds before the current UTC time.
        Assert.InRange(AppState.GetUnixTimestamp(), (int)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 2, (int)System.DateTimeOffset.UtcNow.ToUnixTimeSeconds());
        Assert.Equal("http://127.0.0.1:8765/config.json", AppState.GameConfigPath);
    }
}
