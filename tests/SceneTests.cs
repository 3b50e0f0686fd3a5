/*
 * Plays the whole example scene as a device would: taps through Phone, frames through Phone.Run
 * and Play.Until, rotations through Screen.Set, and keys and clicks queued for the next frame.
 * Objects are found by name through Host, and results are read from their Text, Image and
 * RectTransform components, from the shown web views, from the drawn buttons and from Host.Log.
 * Each scenario rebuilds the scene with Fresh, either against a running ConfigServer or against
 * the unreachable port, which stands for being offline.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The example's scene, played as the phone and its player would.</summary>
public class SceneTests
{
    /// <summary>
    /// Port 1 on loopback is expected to refuse connections, so both the check and the config load
    /// fail.
    /// </summary>
    private const string Offline = "http://127.0.0.1:1/";

    private static string Text(string name) => Host.Find(name).GetComponent<Text>().text;

    private static GameObject Game(int index) => Host.Find("Game_" + index);

    private static RectTransform Rect(string name) => Host.Find(name).GetComponent<RectTransform>();

    private static bool Locked(int index) => Game(index).transform.FindChild("lock").gameObject.activeSelf;

    /// <summary>
    /// The tap must hit the named object; the name becomes the failure message.
    /// </summary>
    private static void Tap(string name) => Assert.True(Phone.Tap(name), name);

    private static string OfflineScene()
    {
        // Both the check address and the config address are unreachable. The scene is waited on
        // until the core exists.
        string prefs = Fresh.Scene(Offline, Offline + "config.json");
        Play.Until(() => GameCore.Instance != null);
        return prefs;
    }

    [Fact]
    public void StartBuildsTheLobbyAndADemoConfigClosesTheLoaderFast()
    {
        using (ConfigServer server = new ConfigServer())
        {
            Fresh.Scene(server.Url, server.ConfigUrl);
            Phone.Run(0.1f);
            Assert.True(Host.Find("LoaderView").activeSelf);
            Assert.StartsWith("Loading ", Text("label"));
            // Six game cells are built at start.
            Assert.Equal(6, Host.Objects.Count(go => go.name.StartsWith("Game_")));

            Assert.True(Play.Until(() => !Host.Find("LoaderView").activeSelf, 3f));
            // The demo config closed the loader before two seconds of game time had passed.
            Assert.True(Time.time < 2f);
        }
    }

    [Fact]
    public void LoaderRunsTwoSecondsWithoutConfigAndACasinoConfigKeepsIt()
    {
        OfflineScene();
        // A casino config does not shorten the loader: it is still open at 1.8 s and closes only
        // after 2 s.
        EventBus.Dispatch(EventBus.LoadMainConfigEvent, new Config { isDemo = false });
        Phone.Run(1.8f - Time.time);
        Assert.True(Host.Find("LoaderView").activeSelf);
        Assert.True(Play.Until(() => !Host.Find("LoaderView").activeSelf, 1f));
        Assert.True(Time.time >= 2f);
    }

    [Fact]
    public void LoaderClosesFastOnSuccessValidationAndOnAFailedConfig()
    {
        foreach (string trigger in new[] { "validation", "failed" })
        {
            OfflineScene();
            // Each trigger fires at the one-second mark, on a scene rebuilt in each pass of the
            // loop.
            Phone.Run(1f - Time.time);
            if (trigger == "validation") EventBus.Dispatch(EventBus.SuccessValidationEvent, null);
            else EventBus.Dispatch(EventBus.LoadMainConfigEvent, null);
            Assert.True(Play.Until(() => !Host.Find("LoaderView").activeSelf, 0.6f), trigger);
            // The label's second word, such as "100%", must reach 100 once the loader has closed.
            Assert.True(int.Parse(Text("label").Split(' ')[1].TrimEnd('%')) >= 100, Text("label"));
        }
    }

    [Fact]
    public void LobbyPlacesTheGamesSortedByIdWithCostsLocksAndViewParams()
    {
        OfflineScene();

        string[] icons = Enumerable.Range(0, 6).Select(i => Game(i).transform.FindChild("icon").GetComponent<Image>().sprite.name).ToArray();
        Assert.Equal(new[] { "game_1", "game_2", "game_3", "game_4", "game_5", "game_6" }, icons);
        // The portrait grid places columns 230 apart, and Game_5 ends up in the third column of
        // the second row.
        Assert.Equal(new Vector2(-230, -105), Rect("Game_0").anchoredPosition);
        Assert.Equal(new Vector2(0, -105), Rect("Game_1").anchoredPosition);
        Assert.Equal(new Vector2(230, -340), Rect("Game_5").anchoredPosition);
        Assert.Equal(new Vector2(170, 200), Rect("Game_5").sizeDelta);
        Assert.Equal("150", Game(2).transform.FindChild("cost").GetComponent<Text>().text);
        Assert.False(Locked(0));
        Assert.True(Locked(2));
        // The panel's height is the magnitude of the content bottom for six portrait cells.
        Assert.Equal(457f, Rect("panel").sizeDelta.y);
        Assert.Equal("back_portrait", Host.Find("front").GetComponent<Image>().sprite.name);
        Assert.Equal(new Vector2(0, -90), Rect("CoinsView").anchoredPosition);
        Assert.Equal(new Vector2(420, 120), Rect("CoinsView").sizeDelta);
    }

    [Fact]
    public void RotationRelaysTheLobbyRescalesTheBadgesAndMovesTheCloseBar()
    {
        using (ConfigServer server = new ConfigServer())
        {
            Play.Online(server);
            Tap("Game_0");
            // The close bar spans the full 1080 width of the portrait screen.
            Assert.Equal(1080f, GUI.Drawn.Single().Key.width);

            // Swapping the size turns the screen to landscape.
            Screen.Set(1920, 1080);
            Phone.Run(0.1f);

            // The stub Rect has no equality operator, so the bar is compared through its text. In
            // landscape the bar becomes a 96-wide strip at the left that spans the full height.
            Assert.Equal(new Rect(0, 0, 96, 1080).ToString(), GUI.Drawn.Single().Key.ToString());
            Assert.Equal(new Vector2(-170, -150), Rect("Game_0").anchoredPosition);
            Assert.Equal(new Vector2(-170, -420), Rect("Game_2").anchoredPosition);
            Assert.Equal(new Vector2(250, 250), Rect("Game_2").sizeDelta);
            Assert.Equal(0.8f, Game(2).transform.FindChild("lock").localScale.x, 3);
            // 825 is the magnitude of the landscape content bottom for six cells.
            Assert.Equal(825f, Rect("panel").sizeDelta.y);
            Assert.Equal("back_landscape", Host.Find("front").GetComponent<Image>().sprite.name);
            Assert.Equal(0.8f, Rect("CoinsView").localScale.x, 3);
        }
    }

    [Fact]
    public void CoinsViewFollowsEveryChangeOfTheBalance()
    {
        OfflineScene();
        // The text updates on every AddBalance, without any frame being run.
        Assert.Equal("0", Text("coins"));
        GameCore.Instance.CurrentUser.AddBalance(300);
        Assert.Equal("300", Text("coins"));
        GameCore.Instance.CurrentUser.AddBalance(-120);
        Assert.Equal("180", Text("coins"));
    }

    [Fact]
    public void UnlockingPaysTheCostWhenCoveredAndOtherwiseLogsPopup()
    {
        OfflineScene();
        // A completed purchase credits 2000 coins.
        Host.Find("CoinsView").GetComponent<CoinsView>().CallBackBuy(null);

        Tap("Game_2");
        // Game_2 costs 150, and 2000 - 150 leaves 1850.
        Assert.Equal("1850", Text("coins"));
        Assert.False(Locked(2));
        Assert.Contains(3, GameCore.Instance.CurrentUser.OpenGamesIds);

        // Game_5 is not unlocked from a balance of 1850: the coins stay, the lock stays, a popup
        // line is logged and the scene remains the lobby.
        Tap("Game_5");
        Assert.Equal("1850", Text("coins"));
        Assert.True(Locked(5));
        Assert.Contains("Error: Popup", Host.Log);
        Assert.Equal(AppScreen.Lobby, GameCore.Scene);
    }

    [Fact]
    public void PlayingOpensTheGameOverlayAndBackCloseBarAndPageCloseBringTheLobbyBack()
    {
        using (ConfigServer server = new ConfigServer())
        {
            Play.Online(server);
            // One scene serves all three ways of closing, so each pass also checks that the game
            // can be reopened.
            foreach (string way in new[] { "back", "bar", "page" })
            {
                Tap("Game_0");
                Assert.Equal(AppScreen.Slots, GameCore.Scene);
                Assert.False(Host.Find("Lobby").activeSelf);
                Assert.Equal("https://portal.example/games/fruit-slots", UniWebView.Shown.Single().url);
                Assert.Equal("<", GUI.Drawn.Single().Value);

                if (way == "back") Input.Press(KeyCode.Escape);
                // The point (500, 40) lies inside the close bar at the top of the portrait screen.
                if (way == "bar") GUI.Click(500, 40);
                // The page asks to close, and the request is accepted.
                if (way == "page") Assert.True(UniWebView.Shown.Single().RequestClose());
                Phone.Run(0.1f);

                Assert.Equal(AppScreen.Lobby, GameCore.Scene);
                Assert.True(Host.Find("Lobby").activeSelf, way);
                Assert.Empty(UniWebView.Shown);
                Assert.Empty(GUI.Drawn);
            }
        }
    }

    [Fact]
    public void OfflineTheOverlayShowsTheStoppagePageAndBackDoesNotCloseIt()
    {
        OfflineScene();
        Tap("Game_0");
        Assert.Equal(AppState.StoppageHtmlPath, UniWebView.Shown.Single().url);
        Assert.Equal(AppScreen.NoInternet, GameCore.Scene);

        // Back does not close the stoppage page.
        Input.Press(KeyCode.Escape);
        Phone.Run(0.1f);
        Assert.Single(UniWebView.Shown);
    }

    [Fact]
    public void ABlockedAddressClosesTheOverlayOnlyWithValidationOn()
    {
        using (ConfigServer server = new ConfigServer())
        {
            foreach (bool validation in new[] { true, false })
            {
                Play.Online(server);
                // The validation flag is changed on the live instance after the scene has started.
                Fresh.Set(IdsSetting.Instance, "isValidationURL", validation);
                Tap("Game_0");
                UniWebView.Shown.Single().GoTo("https://portal.example/blocked/offer");
                Phone.Run(0.1f);

                // A blocked address removes the page only when validation is on; otherwise the
                // game stays on the slots screen and keeps its "GAME" view.
                Assert.Equal(validation, UniWebView.Shown.Count == 0);
                Assert.Equal(validation ? AppScreen.Lobby : AppScreen.Slots, GameCore.Scene);
                Assert.Equal(!validation, GameCore.Instance.WebView.HasView("GAME"));
            }
        }
    }

    [Fact]
    public void AnAutologinAddressIsKeptWhileNoneIsHeldAndLogoutClearsIt()
    {
        using (ConfigServer server = new ConfigServer())
        {
            Play.Online(server);
            Tap("Game_0");
            UniWebView page = UniWebView.Shown.Single();

            page.GoTo("https://casino.example/autologin?u=1");
            Phone.Run(0.1f);
            // While an autologin address is held, a second one is ignored.
            page.GoTo("https://casino.example/autologin?u=2");
            Phone.Run(0.1f);
            Assert.Equal("https://casino.example/autologin?u=1", GameCore.Instance.CurrentUser.RegisterURL);

            // Logging out clears the held address to empty.
            page.GoTo("https://casino.example/logout");
            Phone.Run(0.1f);
            Assert.Equal(string.Empty, GameCore.Instance.CurrentUser.RegisterURL);
        }
    }

    [Fact]
    public void ADemoConfigKeepsTheLobbyAndCountsADemoLogin()
    {
        using (ConfigServer server = new ConfigServer())
        {
            Play.Online(server);
            Assert.True(Play.Until(() => AppState.CurrentConfig != null));
            // A demo config never opens the casino page, even after 1.5 s more.
            Phone.Run(1.5f);

            Assert.True(AppState.CurrentConfig.isDemo);
            Assert.Empty(UniWebView.Shown);
            Assert.Equal(1, GameCore.Instance.CurrentUser.CountLoginDemo);
            Assert.Equal(0, GameCore.Instance.CurrentUser.CountLoginCasino);
            Assert.Equal(1, GameCore.Instance.CurrentUser.CountLoginThisDay);

            // The other main-config handlers count the same way, on the same day.
            AnalyticsReporter.HandleConfigLoaded(AppState.CurrentConfig);
            // A demo config and a casino config each add one to their own counter, and both add to
            // the day's count, which goes from 1 to 3.
            AnalyticsReporter.HandleStartGame(new Config { isDemo = false });
            Assert.Equal(2, GameCore.Instance.CurrentUser.CountLoginDemo);
            Assert.Equal(1, GameCore.Instance.CurrentUser.CountLoginCasino);
            Assert.Equal(3, GameCore.Instance.CurrentUser.CountLoginThisDay);
        }
    }

    [Fact]
    public void ACasinoConfigOpensTheCasinoPageASecondLaterOnTheRegisterUrlOrTheRedirect()
    {
        using (ConfigServer server = new ConfigServer { Config = ConfigServer.Casino })
        {
            foreach (string held in new[] { "", "https://casino.example/autologin?u=7" })
            {
                Fresh.Scene(server.Url, server.ConfigUrl);
                // The profile is written before any frame runs, so the game reads this register
                // URL when it starts.
                PlayerPrefs.SetString("user_info", "{\"RegisterURL\": \"" + held + "\"}");
                Assert.True(Play.Until(() => AppState.CurrentConfig != null));
                // Nothing opens within 0.8 s of the config; the page appears within the next 0.5
                // s.
                Phone.Run(0.8f);
                Assert.Empty(UniWebView.Shown);

                Assert.True(Play.Until(() => UniWebView.Shown.Count == 1, 0.5f));
                // An empty register URL falls back to the config's redirect.
                Assert.Equal(held == "" ? "https://casino.example/lobby" : held, UniWebView.Shown[0].url);
                // The casino page has no insets and draws no close bar.
                Assert.Equal(0, UniWebView.Shown[0].Insets.top + UniWebView.Shown[0].Insets.left);
                Assert.Empty(GUI.Drawn);
                Assert.True(GameCore.Instance.WebView.HasView("CASINO"));
                Assert.Equal(1, GameCore.Instance.CurrentUser.CountLoginCasino);
            }
        }
    }

    [Fact]
    public void APendingPushTextOpensBeforeTheCasinoPage()
    {
        using (ConfigServer server = new ConfigServer { Config = ConfigServer.Casino })
        {
            Fresh.Scene(server.Url, server.ConfigUrl);
            // The surrounding spaces are trimmed before the page opens.
            AppState.PendingText = " https://push.example/offer ";
            Assert.True(Play.Until(() => UniWebView.Shown.Count == 1));
            Phone.Run(0.2f);

            Assert.Equal("https://push.example/offer", UniWebView.Shown.Single().url);
            Assert.True(GameCore.Instance.WebView.HasView("PUSH"));
            // The pending text opens under "PUSH", the casino page does not open, and the text is
            // cleared.
            Assert.False(GameCore.Instance.WebView.HasView("CASINO"));
            Assert.Equal(string.Empty, AppState.PendingText);
        }
    }

    [Fact]
    public void AFailedConfigLoadShowsTheServerErrorOnlyWhenARegisterUrlIsHeld()
    {
        using (ConfigServer server = new ConfigServer { Status = 500 })
        {
            foreach (string held in new[] { "", "https://casino.example/autologin?u=7" })
            {
                Fresh.Scene(server.Url, server.ConfigUrl);
                PlayerPrefs.SetString("user_info", "{\"RegisterURL\": \"" + held + "\"}");
                // The server answers 500, yet the log reports ClientError.
                Assert.True(Play.Until(() => Host.Log.Contains("Error: [init] status ClientError")));

                // The server error panel appears only when a register URL is held, and no config
                // is kept either way.
                Assert.Equal(held != "", Host.Find("ServerError").activeSelf);
                Assert.Null(AppState.CurrentConfig);
            }
        }
    }

    [Fact]
    public void TheVerifierChecksItsAddressAndServicesStartOnceVerified()
    {
        // The server is not in a using block because it is shut down in the middle of the test.
        ConfigServer server = new ConfigServer();
        Fresh.Scene(server.Url, server.ConfigUrl);
        Assert.False(InternetChecker.IsInitialized);
        Assert.True(Play.Until(() => InternetChecker.IsInitialized));

        Assert.True(InternetChecker.IsInternet());
        // The verifier's check is a GET on the root path.
        Assert.Contains(server.Requests.ToArray(), r => r.StartsWith("GET / "));
        Assert.Contains("Log: InternetReachabilityVerifier.Status: NetVerified", Host.Log);
        Assert.True(Play.Until(() => server.Requests.ToArray().Any(r => r.StartsWith("GET /config.json"))));

        server.Dispose();
        // Once the server has closed, the verifier reports offline within six seconds of game
        // time.
        Assert.True(Play.Until(() => !InternetChecker.IsInternet(), 6f));
        Assert.Contains("Log: InternetReachabilityVerifier.Status: Offline", Host.Log);
    }

    [Fact]
    public void PauseSavesTheProfileAndTheNextStartReadsItBack()
    {
        string prefs = OfflineScene();
        Host.Find("CoinsView").GetComponent<CoinsView>().CallBackBuy(null);
        Tap("Game_2");
        GameCore.Instance.CurrentUser.RegisterURL = "https://casino.example/autologin?u=3";
        // The pause message saves the profile.
        Host.Broadcast("OnApplicationPause", true);

        // Fresh.Scene picks a new prefs file, so the path is set back to the saved file before any
        // frame reads it.
        Fresh.Scene(Offline, Offline);
        PlayerPrefs.FilePath = prefs;
        Play.Until(() => GameCore.Instance != null);

        Assert.Equal("1850", Text("coins"));
        Assert.False(Locked(2));
        // Only Game_2 was unlocked; Game_3 stays locked.
        Assert.True(Locked(3));
        Assert.Equal("https://casino.example/autologin?u=3", GameCore.Instance.CurrentUser.RegisterURL);
    }

    [Fact]
    public void AnalyticsRecordsTheInstallDateAndCountsStartsWithOnceOnlyEvents()
    {
        using (ConfigServer server = new ConfigServer())
        {
            Play.Online(server);
            Assert.True(Play.Until(() => AppState.CurrentConfig != null));
            string installDate = GameCore.Instance.CurrentUser.InstallDate;
            Assert.True(int.Parse(installDate) > 1700000000);
            Assert.Equal(1, PlayerPrefs.GetInt("install", 0));

            // A second dispatch of the config and a second call to EnsureInstallDate must keep the
            // stored install date.
            EventBus.Dispatch(EventBus.LoadMainConfigEvent, AppState.CurrentConfig);
            AnalyticsReporter.EnsureInstallDate();

            Assert.Equal(installDate, GameCore.Instance.CurrentUser.InstallDate);
            // The counted start event logs counts 1 and 2, each once, while the once-only event is
            // logged a single time.
            Assert.Single(Host.Log, l => l.Contains("ReportEvent START_LOBBY {count=1,"));
            Assert.Single(Host.Log, l => l.Contains("ReportEvent START_LOBBY {count=2,"));
            Assert.Single(Host.Log, l => l.Contains("ReportEvent UNIC_START_LOBBY"));
        }
    }

    [Fact]
    public void ServerErrorShowsTheLandscapeOrPortraitPanelAndFollowsTheScreen()
    {
        OfflineScene();
        ServerError error = ServerError.Inst;
        GameObject landscape = Host.Find("landscape");
        GameObject portrait = Host.Find("portrait");
        Assert.False(error.gameObject.activeSelf);

        error.Show();
        Assert.True(error.gameObject.activeSelf);
        Assert.True(portrait.activeSelf && !landscape.activeSelf);
        // Rotating while the panel is shown switches to the landscape panel after a frame.
        Screen.Set(1920, 1080);
        Phone.Run(0.1f);
        Assert.True(landscape.activeSelf && !portrait.activeSelf);

        error.Hide();
        Assert.False(error.gameObject.activeSelf);

        Screen.Set(1080, 1920);
        error.ShowWithPanels();
        Assert.True(error.gameObject.activeSelf && portrait.activeSelf && !landscape.activeSelf);
        Screen.Set(1920, 1080);
        error.ShowWithPanels();
        Assert.True(landscape.activeSelf && !portrait.activeSelf);
        Screen.Set(1080, 1920);
        error.HideWithPanels();
        Assert.False(error.gameObject.activeSelf);
        // ShowInactive chooses the panel for the current screen but leaves the object inactive.
        error.ShowInactive();
        Assert.False(error.gameObject.activeSelf);
        Assert.True(portrait.activeSelf && !landscape.activeSelf);
    }

    [Fact]
    public void ACompletedPurchaseCreditsTwoThousandCoinsAndTheBuyButtonAloneNone()
    {
        OfflineScene();
        // Tapping buy alone credits nothing; coins change only when the purchase callback runs.
        Tap("buy");
        Phone.Run(0.5f);
        Assert.Equal("0", Text("coins"));

        Host.Find("CoinsView").GetComponent<CoinsView>().CallBackBuy(null);
        Assert.Equal("2000", Text("coins"));
    }

    [Fact]
    public void DeleteSaveEmptiesPlayerPrefs()
    {
        string prefs = OfflineScene();
        // Quitting writes the profile under "user_info".
        Host.Broadcast("OnApplicationQuit");
        Assert.True(PlayerPrefs.HasKey("user_info"));

        Host.Find("DeleteSave").GetComponent<DeleteSave>().DeleteAllSave();

        Assert.False(PlayerPrefs.HasKey("user_info"));
        // Deleting everything leaves an empty JSON object in the prefs file.
        Assert.Equal("{}", System.IO.File.ReadAllText(prefs));
    }

    [Fact]
    public void TheCubeHittingTargetReportsTheTimeSinceStartFirstHitFlagged()
    {
        OfflineScene();
        float start = Time.time;
        Phone.Run(1f);
        GameObject cube = Host.Find("UniWebViewCube");

        // A hit from any object other than Target logs nothing; the two Target hits log twice, and
        // only the first is marked as the first hit.
        Host.SendMessage(cube, "OnCollisionEnter", new Collision(Host.Find("Lobby")));
        Host.SendMessage(cube, "OnCollisionEnter", new Collision(Host.Find("Target")));
        Host.SendMessage(cube, "OnCollisionEnter", new Collision(Host.Find("Target")));

        string[] alerts = Host.Log.Where(l => l.Contains("[UniWebDemo]")).ToArray();
        Assert.Equal(2, alerts.Length);
        Assert.EndsWith(", first hit", alerts[0]);
        Assert.DoesNotContain("first", alerts[1]);
        // The fifth space-separated word of the first alert holds the seconds since start,
        // followed by a comma.
        float time = float.Parse(alerts[0].Split(' ')[4].TrimEnd(','), System.Globalization.CultureInfo.InvariantCulture);
        Assert.InRange(time, Time.time - start - 0.1f, Time.time - start + 0.1f);
    }

    [Fact]
    public void ServicesStartTheAndroidBridgeAndStoreTheInstallReferrer()
    {
        using (ConfigServer server = new ConfigServer())
        {
            Fresh.Scene(server.Url, server.ConfigUrl);
            // The reply is set before the services start, so the referrer fetched at startup is
            // stored.
            AndroidJavaObject.Replies["GetRefer"] = "utm_source=store";
            Play.Until(() => InternetChecker.IsInitialized);

            Assert.Contains("com.unity3d.player.UnityPlayer.currentActivity", AndroidJavaObject.Calls);
            Assert.Contains("com.timecheck.Info.new()", AndroidJavaObject.Calls);
            Assert.Equal("utm_source=store", NativeDataStore.ReferrerValue);
        }
    }
}
