/*
 * Shows web pages in a UniWebView overlay with a WebUI close bar, and moves the game to the Lobby
 * or NoInternet screen when the overlay opens offline or closes. A Show method stores the insets
 * and the hideControls flag, builds a view through one of the Ensure methods if none exists, and
 * then loads either the given url or, when InternetChecker reports no connection, a fixed page
 * while switching GameCore.Scene. As a page starts loading, a load-begin handler records
 * currentUrl, calls PageStarted, posts the url on EventBus and, when IdsSetting asks for URL
 * validation, closes the overlay if the url contains an entry of DisableURLs. Each Close method
 * fires CloseCallback once with the tag, sets the screen, takes away the bar, hides and destroys
 * the view, detaches handlers and nulls webView so that the next Show builds a fresh view. The
 * orientation handlers lay out the bar and hand the stored insets back to UniWebView.
 */
using UnityEngine;

namespace SlotView
{
    /// <summary>
    /// An instance holds at most one view at a time: webView is null while none is open, and each
    /// Ensure method builds only in that state. The first Show after a close therefore decides
    /// which bar, load-complete, should-close, load-begin and orientation handlers the new view
    /// gets, and later Show calls reuse them whatever Ensure method they name.
    /// </summary>
    public class WebOverlayManager
    {

        /// <summary>
        /// Host object that carries the UniWebView component. Every Close method destroys it, and
        /// the next Ensure call that finds webView null creates a new one.
        /// </summary>
        private GameObject webViewObject;

        /// <summary>
        /// Null means no overlay is open; the Ensure methods test this to decide whether to build.
        /// The Close methods set it back to null and dereference it without a check, so they must
        /// only run while a view exists.
        /// </summary>
        private UniWebView webView;

        /// <summary>
        /// Close bar created together with each new view; the Ensure method that built it binds its
        /// tap to one of the Close methods. A close does not clear this field, so it keeps pointing
        /// at the last bar until the next build replaces it.
        /// </summary>
        private WebUI webUI;

        /// <summary>
        /// Set by every Show call. When true, the close bar is not shown on load, and on close only
        /// CloseToMenu takes it away, as an earlier Show may have shown it.
        /// </summary>
        private bool hideControls = false;

        /// <summary>
        /// Last url reported by a load-begin handler. It starts empty and no Close method resets
        /// it, so after a close the getters still return the last page that began loading.
        /// </summary>
        private string currentUrl = string.Empty;

        /// <summary>
        /// Handed back to UniWebView by the orientation handlers for the portrait case. The
        /// constructor fills it, a Show call replaces it only when it passes a non-null value, and
        /// nothing resets it on close, so a value given once carries over to later overlays.
        /// </summary>
        private UniWebViewEdgeInsets portraitInsets;

        /// <summary>
        /// Landscape counterpart of portraitInsets; for example, a Show call that passes only
        /// portrait insets keeps whatever landscape insets the constructor or an earlier call left
        /// here.
        /// </summary>
        private UniWebViewEdgeInsets landscapeInsets;

        /// <summary>
        /// Called with each url as it begins loading, before the disabled-url check runs. Every
        /// Close method sets it to null, so a caller that wants these calls must assign it again
        /// for each overlay.
        /// </summary>
        public System.Action<string> PageStarted;

        /// <summary>
        /// Called with closeTag by the first Close method that runs after it is assigned, and then
        /// cleared, so one assignment produces at most one call.
        /// </summary>
        public System.Action<string> CloseCallback;

        /// <summary>
        /// The value passed to CloseCallback, fixed by the constructor for the life of this
        /// manager.
        /// </summary>
        private string closeTag = string.Empty;

        public WebOverlayManager(string tag)
        {
            closeTag = tag;
            // Computed once from the screen size at construction; later size changes do not update
            // it. With a 1080×1920 portrait screen the first argument is (int)(1920 × 0.05) = 96,
            // while a height of 1334 gives 66.7, truncated to 66.
            portraitInsets = new UniWebViewEdgeInsets((int)(Screen.height * 0.05f), 0, 0, 0);
            // Landscape insets put 5% of the width into the second argument, e.g. (int)(1920 ×
            // 0.05) = 96, matching the 5%-wide strip that OnInsetsForOrientation gives the bar in
            // landscape.
            landscapeInsets = new UniWebViewEdgeInsets(0, (int)(Screen.width * 0.05f), 0, 0);
            // Builds the first view at once with the EnsureWebView handler set; a Show called
            // before any close reuses this view and its handlers, whatever Ensure method that Show
            // names.
            EnsureWebView();
        }

        /// <summary>
        /// Empty handler: messages the page sends reach it and are dropped.
        /// </summary>
        private void OnMessageOne(UniWebView view, UrlMessage message)
        {
        }

        /// <summary>
        /// Load-begin handler that EnsureWebViewSix attaches. It keeps the url, tells PageStarted
        /// and EventBus, and when validation is on, closes through CloseForLobby on the first
        /// disabled match.
        /// </summary>
        private void OnLoadBeginTwo(UniWebView view, string url)
        {
            // Stored first, so a getter called from a PageStarted or EventBus listener already
            // returns the new url.
            currentUrl = url;
            if (PageStarted != null)
            {
                PageStarted(url);
            }
            // Posted even when the url is about to be refused below, so listeners see every url
            // that starts loading.
            EventBus.Forward(EventBus.ChangeUrlEvent, url);
            // With validation off, every url is allowed and DisableURLs is not read.
            if (!IdsSetting.Instance.IsValidationURL)
            {
                return;
            }
            // String.Contains is an ordinal, case-sensitive substring test: an entry "/exit"
            // matches a url ending in "/exit?x=1" and also one ending in "/exitpage", but not one
            // ending in "/EXIT".
            foreach (string disabled in IdsSetting.Instance.DisableURLs)
            {
                if (url.Contains(disabled))
                {
                    // The break stops the loop after one close; a second matching entry would
                    // otherwise run the close again after webView has been set to null.
                    CloseForLobby();
                    break;
                }
            }
        }

        private void OnMessageTwo(UniWebView view, UrlMessage message)
        {
        }

        /// <summary>
        /// Loads url into the overlay, or a stoppage page when offline. Non-null insets replace the
        /// stored ones, noControls is kept for the loads and closes that follow, and EnsureWebView
        /// builds a view only if none is open.
        /// </summary>
        public void ShowPageOrStoppage(string url, UniWebViewEdgeInsets landscape = null, UniWebViewEdgeInsets portrait = null, bool noControls = false)
        {
            // Assigned before LoadPage runs, because LoadPage reads it to decide whether to show
            // the bar.
            hideControls = noControls;
            // Null keeps the insets from the constructor or an earlier Show.
            if (portrait != null)
            {
                portraitInsets = portrait;
            }
            if (landscape != null)
            {
                landscapeInsets = landscape;
            }
            // With a view already open this does nothing, so the existing view and its handlers
            // stay in place.
            EnsureWebView();
            // Checked after the view exists, so both branches load into it.
            if (InternetChecker.IsInternet())
            {
                LoadPage(url);
            }
            else
            {
                // Offline, the requested url is dropped: the stoppage page loads instead and the
                // game moves to the NoInternet screen while the overlay stays open.
                LoadPage(AppState.StoppageHtmlPath);
                GameCore.Scene = AppScreen.NoInternet;
            }
        }

        /// <summary>
        /// Returns the url from the most recent load-begin event, or an empty string if no page has
        /// started loading yet.
        /// </summary>
        public string GetCurrentUrlOne()
        {
            return currentUrl;
        }

        public string GetCurrentUrlTwo()
        {
            return currentUrl;
        }

        /// <summary>
        /// Closes the overlay and sends the game to the NoInternet screen. EnsureWebViewThree binds
        /// it to the bar, and OnShouldCloseSeven and OnShouldCloseTwelve call it for the current
        /// view.
        /// </summary>
        public void CloseForNoInternet()
        {
            // Runs before the screen changes, so the listener still sees the earlier
            // GameCore.Scene value; clearing it afterwards stops a second close from calling it
            // again.
            if (CloseCallback != null)
            {
                CloseCallback(closeTag);
                CloseCallback = null;
            }
            GameCore.Scene = AppScreen.NoInternet;
            // The bar is only touched when this overlay's Show put it up.
            if (!hideControls)
            {
                webUI.ShowAndClose();
            }
            webView.Hide();
            // Cleared so a listener from this overlay is not called for a view opened later.
            PageStarted = null;
            // Unity delays the actual destruction until after the current update loop, so webView
            // can still be used for the unsubscriptions that follow.
            Object.Destroy(webViewObject);
            // Removing a delegate that is not in an event's invocation list leaves that event
            // unchanged.
            webView.OnLoadComplete -= new UniWebView.LoadCompleteDelegate(OnLoadCompleteThree);
            webView.OnWebViewShouldClose -= new UniWebView.ShouldCloseDelegate(OnShouldCloseSix);
            webView.OnReceivedMessage -= new UniWebView.ReceivedMessageDelegate(OnMessageSix);
            webView.OnLoadBegin -= new UniWebView.LoadBeginDelegate(OnLoadBeginSeven);
            webView.InsetsForScreenOreitation -= new UniWebView.InsetsForScreenChangeDelegate(OnInsetsForOrientationEleven);
            // With webView null again, the next Show builds a new view through its Ensure method.
            webView = null;
        }

        /// <summary>
        /// Load-complete handler that EnsureWebView, EnsureWebViewThree and EnsureWebViewSeven's
        /// neighbours in the file share the shape of: success shows the view again (LoadPage has
        /// already shown it); failure only logs, leaving the view on screen.
        /// </summary>
        private void OnLoadComplete(UniWebView view, bool success, string errorMessage)
        {
            if (success)
            {
                view.Show();
            }
            else
            {
                Debug.Log("Something wrong in webview loading: " + errorMessage);
            }
        }

        /// <summary>
        /// Builds the view with the handler set that CloseToMenu later removes, except the key-code
        /// handler, which CloseToMenu does not detach. The constructor calls this, and so do
        /// ShowPageOrStoppage and ShowActionPage.
        /// </summary>
        private void EnsureWebView()
        {
            if (webView == null)
            {
                // A cube primitive serves only as the host for the component; it is moved to
                // (1000, 1000, 1000) in world space.
                webViewObject = GameObject.CreatePrimitive(PrimitiveType.Cube);
                webViewObject.transform.position = new Vector3(1000f, 1000f, 1000f);
                // The component lives on the host, so destroying webViewObject in a Close method
                // also ends this view.
                webView = webViewObject.AddComponent<UniWebView>();
                webView.OnLoadComplete += OnLoadComplete;
                // A new bar is created for each new view; the bar from an earlier overlay is not
                // reused.
                webUI = WebUI.CreateUI();
                // Tapping this bar runs CloseToMenu, which also takes the bar away whatever
                // hideControls holds.
                webUI.Init(CloseToMenu);
                webView.OnWebViewShouldClose += OnShouldClose;
                webView.OnReceivedMessage += OnReceivedMessage;
                webView.OnReceivedKeyCode += OnReceivedKeyCode;
                webView.OnLoadBegin += OnLoadBegin;
                // UniWebView calls this handler on orientation changes to get the insets to use,
                // which also repositions the bar.
                webView.InsetsForScreenOreitation += OnInsetsForOrientation;
            }
        }

        /// <summary>
        /// Same value as the other getters: the last url that began loading.
        /// </summary>
        public string GetCurrentUrlThree()
        {
            return currentUrl;
        }

        /// <summary>
        /// Like ShowPageOrStoppage, but a new view comes from EnsureWebViewThree. Online,
        /// LoadPageFour loads the url; offline, LoadPage loads a fixed string and the game moves to
        /// the NoInternet screen.
        /// </summary>
        public void ShowPageOrNotification(string url, UniWebViewEdgeInsets landscape = null, UniWebViewEdgeInsets portrait = null, bool noControls = false)
        {
            hideControls = noControls;
            if (portrait != null)
            {
                portraitInsets = portrait;
            }
            if (landscape != null)
            {
                landscapeInsets = landscape;
            }
            EnsureWebViewThree();
            if (InternetChecker.IsInternet())
            {
                LoadPageFour(url);
            }
            else
            {
                // Offline branch uses LoadPage rather than LoadPageFour, so the bar is shown
                // through webUI.Show here.
                LoadPage("androidNotificationId");
                GameCore.Scene = AppScreen.NoInternet;
            }
        }

        /// <summary>
        /// Should-close handler attached by EnsureWebViewSeven and EnsureWebViewEight. For the open
        /// view it runs CloseWithFailure and returns false; for any other view it returns true. The
        /// bool goes back to UniWebView as its answer.
        /// </summary>
        private bool OnShouldCloseTwo(UniWebView view)
        {
            // Reference comparison: only the view this manager currently holds triggers the close.
            if (view == webView)
            {
                CloseWithFailure();
                // CloseWithFailure has already set webView to null, so the view stays marked as
                // closed.
                webView = null;
                return false;
            }
            return true;
        }

        private void OnMessageThree(UniWebView view, UrlMessage message)
        {
        }

        /// <summary>
        /// Orientation handler: Portrait lays out the bar through SetButtonSlot and returns
        /// portraitInsets; every other DeviceOrientation value, including PortraitUpsideDown,
        /// FaceUp and Unknown, takes the landscape branch.
        /// </summary>
        private UniWebViewEdgeInsets OnInsetsForOrientationTwo(UniWebView view, DeviceOrientation orientation)
        {
            if (orientation == DeviceOrientation.Portrait)
            {
                // Rect arguments are x, y, width, height: fixed x and y, the full screen width,
                // and Screen.height times the constant, truncated to int.
                webUI.SetButtonSlot(new Rect(243f, 1420f, Screen.width, (int)(Screen.height * 552f)), TextAnchor.UpperLeft);
                return portraitInsets;
            }
            // Landscape swaps the roles: the width is Screen.width times the constant, truncated
            // to int, and the height is the full screen height.
            webUI.SetButtonFrame(new Rect(246f, 341f, (int)(Screen.width * 873f), Screen.height), TextAnchor.MiddleCenter);
            return landscapeInsets;
        }

        /// <summary>
        /// Returns false whether or not the view matches; on a match it first closes through
        /// CloseToLobbyHome.
        /// </summary>
        private bool OnShouldCloseThree(UniWebView view)
        {
            if (view == webView)
            {
                CloseToLobbyHome();
                webView = null;
                return false;
            }
            return false;
        }

        /// <summary>
        /// Builds through EnsureWebViewSeven when no view is open. Online, LoadPageSix loads the
        /// url; offline, LoadPageEight loads a fixed string and the game moves to the Lobby screen
        /// rather than NoInternet.
        /// </summary>
        public void ShowPageOrLobbyFallback(string url, UniWebViewEdgeInsets landscape = null, UniWebViewEdgeInsets portrait = null, bool noControls = false)
        {
            hideControls = noControls;
            if (portrait != null)
            {
                portraitInsets = portrait;
            }
            if (landscape != null)
            {
                landscapeInsets = landscape;
            }
            EnsureWebViewSeven();
            if (InternetChecker.IsInternet())
            {
                LoadPageSix(url);
            }
            else
            {
                // The game goes to the Lobby screen while the overlay stays open with this fixed
                // content.
                LoadPageEight("\n");
                GameCore.Scene = AppScreen.Lobby;
            }
        }

        /// <summary>
        /// Portrait uses SetButtonZone and other orientations SetButtonSlot, each with fixed x, y
        /// and a scaled size; the stored insets come back unchanged.
        /// </summary>
        private UniWebViewEdgeInsets OnInsetsForOrientationThree(UniWebView view, DeviceOrientation orientation)
        {
            if (orientation == DeviceOrientation.Portrait)
            {
                webUI.SetButtonZone(new Rect(1415f, 8f, Screen.width, (int)(Screen.height * 462f)), TextAnchor.MiddleLeft);
                return portraitInsets;
            }
            webUI.SetButtonSlot(new Rect(159f, 1703f, (int)(Screen.width * 1753f), Screen.height), TextAnchor.MiddleRight);
            return landscapeInsets;
        }

        /// <summary>
        /// Same portrait/else split, with SetButtonPlacement for portrait and SetButtonPosition for
        /// any other orientation.
        /// </summary>
        private UniWebViewEdgeInsets OnInsetsForOrientationFour(UniWebView view, DeviceOrientation orientation)
        {
            if (orientation == DeviceOrientation.Portrait)
            {
                webUI.SetButtonPlacement(new Rect(871f, 299f, Screen.width, (int)(Screen.height * 1020f)), TextAnchor.UpperRight);
                return portraitInsets;
            }
            webUI.SetButtonPosition(new Rect(1782f, 1729f, (int)(Screen.width * 1560f), Screen.height), TextAnchor.MiddleLeft);
            return landscapeInsets;
        }

        /// <summary>
        /// Builds through EnsureWebViewFive when no view is open. Online it loads the url through
        /// LoadPageThree; offline it loads a fixed string through LoadPageSeven and moves to the
        /// Lobby screen.
        /// </summary>
        public void ShowPageOrNullFallback(string url, UniWebViewEdgeInsets landscape = null, UniWebViewEdgeInsets portrait = null, bool noControls = false)
        {
            hideControls = noControls;
            if (portrait != null)
            {
                portraitInsets = portrait;
            }
            if (landscape != null)
            {
                landscapeInsets = landscape;
            }
            EnsureWebViewFive();
            if (InternetChecker.IsInternet())
            {
                LoadPageThree(url);
            }
            else
            {
                LoadPageSeven("null");
                GameCore.Scene = AppScreen.Lobby;
            }
        }

        /// <summary>
        /// Closes to the Lobby screen; EnsureWebViewSix binds it to its bar. The bar step calls
        /// DismissCaption only when hideControls is false.
        /// </summary>
        public void CloseToLobby()
        {
            if (CloseCallback != null)
            {
                CloseCallback(closeTag);
                CloseCallback = null;
            }
            // Set after CloseCallback runs, so the callback sees the screen as it was before the
            // close.
            GameCore.Scene = AppScreen.Lobby;
            if (!hideControls)
            {
                webUI.DismissCaption();
            }
            webView.Hide();
            PageStarted = null;
            // Destroy is deferred by Unity until after the current update loop, which keeps
            // webView usable for the removals below.
            Object.Destroy(webViewObject);
            webView.OnLoadComplete -= new UniWebView.LoadCompleteDelegate(OnLoadComplete);
            webView.OnWebViewShouldClose -= new UniWebView.ShouldCloseDelegate(OnShouldCloseFive);
            webView.OnReceivedMessage -= new UniWebView.ReceivedMessageDelegate(OnMessageEight);
            webView.OnLoadBegin -= new UniWebView.LoadBeginDelegate(OnLoadBeginSeven);
            webView.InsetsForScreenOreitation -= new UniWebView.InsetsForScreenChangeDelegate(OnInsetsForOrientation);
            // Nulled last, after the handler removals that still need the reference.
            webView = null;
        }

        public string GetCurrentUrlFour()
        {
            return currentUrl;
        }

        /// <summary>
        /// Builds through EnsureWebViewEight when no view is open. Online it loads through
        /// LoadPageSix; offline it loads a fixed string through LoadPageNine and moves to the Lobby
        /// screen.
        /// </summary>
        public void ShowPageOrCrashReport(string url, UniWebViewEdgeInsets landscape = null, UniWebViewEdgeInsets portrait = null, bool noControls = false)
        {
            hideControls = noControls;
            if (portrait != null)
            {
                portraitInsets = portrait;
            }
            if (landscape != null)
            {
                landscapeInsets = landscape;
            }
            EnsureWebViewEight();
            if (InternetChecker.IsInternet())
            {
                LoadPageSix(url);
            }
            else
            {
                LoadPageNine("setReportNativeCrashesEnabled");
                GameCore.Scene = AppScreen.Lobby;
            }
        }

        /// <summary>
        /// Builds through EnsureWebViewFive when no view is open. Online it loads through
        /// LoadPageTwo; offline LoadPageNine loads a fixed string and the game moves to the Lobby
        /// screen.
        /// </summary>
        public void ShowPageOrGetIds(string url, UniWebViewEdgeInsets landscape = null, UniWebViewEdgeInsets portrait = null, bool noControls = false)
        {
            hideControls = noControls;
            if (portrait != null)
            {
                portraitInsets = portrait;
            }
            if (landscape != null)
            {
                landscapeInsets = landscape;
            }
            EnsureWebViewFive();
            if (InternetChecker.IsInternet())
            {
                LoadPageTwo(url);
            }
            else
            {
                LoadPageNine("GetIds");
                GameCore.Scene = AppScreen.Lobby;
            }
        }

        /// <summary>
        /// Builds a view whose bar is made by CreateNewlineButton and whose tap runs CloseForLobby;
        /// should-close goes to OnShouldCloseFour. Only ShowPageOrTab calls it.
        /// </summary>
        private void EnsureWebViewTwo()
        {
            if (webView == null)
            {
                webViewObject = GameObject.CreatePrimitive(PrimitiveType.Cube);
                // The host cube sits at these fixed world coordinates; nothing else reads its
                // position.
                webViewObject.transform.position = new Vector3(1201f, 756f, 883f);
                webView = webViewObject.AddComponent<UniWebView>();
                webView.OnLoadComplete += new UniWebView.LoadCompleteDelegate(OnLoadCompleteSix);
                webUI = WebUI.CreateNewlineButton();
                // The bar action is a close method, so tapping it runs the full teardown,
                // including CloseCallback.
                webUI.BindTapHandler(CloseForLobby);
                webView.OnWebViewShouldClose += new UniWebView.ShouldCloseDelegate(OnShouldCloseFour);
                webView.OnReceivedMessage += new UniWebView.ReceivedMessageDelegate(OnMessageTen);
                webView.OnReceivedKeyCode += new UniWebView.ReceiveKeyCodeDelegate(OnKeyCodeFour);
                webView.OnLoadBegin += new UniWebView.LoadBeginDelegate(OnLoadBegin);
                webView.InsetsForScreenOreitation += new UniWebView.InsetsForScreenChangeDelegate(OnInsetsForOrientationEleven);
            }
        }

        /// <summary>
        /// On success the view is shown again; on failure a fixed message and the error text go to
        /// the Unity log and the view is left as it is.
        /// </summary>
        private void OnLoadCompleteTwo(UniWebView view, bool success, string errorMessage)
        {
            if (success)
            {
                view.Show();
            }
            else
            {
                Debug.Log("See http://docs.unity3d.com/Manual/SecuritySandbox.html - You should also check WWW Security Emulation Host URL of Unity Editor in Edit->Project Settings->Editor" + errorMessage);
            }
        }

        /// <summary>
        /// Builds through EnsureWebViewSix when no view is open. Online, LoadPageFour loads the
        /// url; offline, LoadPageEight loads a fixed string and the game moves to the Lobby screen.
        /// </summary>
        public void ShowPageOrContents(string url, UniWebViewEdgeInsets landscape = null, UniWebViewEdgeInsets portrait = null, bool noControls = false)
        {
            hideControls = noControls;
            if (portrait != null)
            {
                portraitInsets = portrait;
            }
            if (landscape != null)
            {
                landscapeInsets = landscape;
            }
            EnsureWebViewSix();
            if (InternetChecker.IsInternet())
            {
                LoadPageFour(url);
            }
            else
            {
                LoadPageEight("contents");
                GameCore.Scene = AppScreen.Lobby;
            }
        }

        private void OnMessageFour(UniWebView view, UrlMessage message)
        {
        }

        /// <summary>
        /// Builds a view whose bar tap runs CloseForNoInternet and whose should-close handler is
        /// OnShouldCloseSeven. ShowPageOrNotification, ShowPurchasePage and ShowCoinsPage use it.
        /// </summary>
        private void EnsureWebViewThree()
        {
            if (webView == null)
            {
                webViewObject = GameObject.CreatePrimitive(PrimitiveType.Cube);
                // Fixed world position for the host cube.
                webViewObject.transform.position = new Vector3(8f, 1215f, 1264f);
                webView = webViewObject.AddComponent<UniWebView>();
                webView.OnLoadComplete += new UniWebView.LoadCompleteDelegate(OnLoadComplete);
                webUI = WebUI.CreateCurrentActivityButton();
                // Tapping this bar closes to the NoInternet screen rather than the Lobby.
                webUI.BindInvokeHandler(CloseForNoInternet);
                webView.OnWebViewShouldClose += new UniWebView.ShouldCloseDelegate(OnShouldCloseSeven);
                webView.OnReceivedMessage += new UniWebView.ReceivedMessageDelegate(OnMessageEleven);
                webView.OnReceivedKeyCode += new UniWebView.ReceiveKeyCodeDelegate(OnKeyCodeThree);
                webView.OnLoadBegin += new UniWebView.LoadBeginDelegate(OnLoadBeginTen);
                webView.InsetsForScreenOreitation += new UniWebView.InsetsForScreenChangeDelegate(OnInsetsForOrientationThree);
            }
        }

        /// <summary>
        /// Load variant that passes true to HideToolBar and, unless hideControls is set, calls
        /// webUI.HideOverlay.
        /// </summary>
        private void LoadPageTwo(string url)
        {
            // The url must be set before Load, because Load takes the page from this property.
            webView.url = url;
            webView.Load();
            webView.HideToolBar(true);
            // Shown straight after Load, before the page completes; the load-complete handler
            // shows it again on success, and on failure the view stays visible.
            webView.Show();
            if (!hideControls)
            {
                webUI.HideOverlay();
            }
        }

        private void OnKeyCodeOne(UniWebView view, int keyCode)
        {
        }

        /// <summary>
        /// Closes to the NoInternet screen; EnsureWebViewEight binds it to its bar and
        /// OnShouldCloseTwo calls it. The bar step is DismissBadge, skipped when hideControls is
        /// set.
        /// </summary>
        public void CloseWithFailure()
        {
            if (CloseCallback != null)
            {
                CloseCallback(closeTag);
                CloseCallback = null;
            }
            // NoInternet is set even when the close came from a bar tap with the connection up.
            GameCore.Scene = AppScreen.NoInternet;
            if (!hideControls)
            {
                webUI.DismissBadge();
            }
            webView.Hide();
            PageStarted = null;
            // The host is queued for destruction; webView is still a live reference until the end
            // of this frame, which the removals below rely on.
            Object.Destroy(webViewObject);
            webView.OnLoadComplete -= new UniWebView.LoadCompleteDelegate(OnLoadCompleteThree);
            webView.OnWebViewShouldClose -= new UniWebView.ShouldCloseDelegate(OnShouldCloseEleven);
            webView.OnReceivedMessage -= new UniWebView.ReceivedMessageDelegate(OnMessageThree);
            webView.OnLoadBegin -= new UniWebView.LoadBeginDelegate(OnLoadBeginThree);
            webView.InsetsForScreenOreitation -= new UniWebView.InsetsForScreenChangeDelegate(OnInsetsForOrientation);
            webView = null;
        }

        /// <summary>
        /// Returns false in both cases; on a match it closes through CloseAndFlagOffline first.
        /// EnsureWebViewTwo and EnsureWebViewSix attach it.
        /// </summary>
        private bool OnShouldCloseFour(UniWebView view)
        {
            if (view == webView)
            {
                CloseAndFlagOffline();
                webView = null;
                return false;
            }
            return false;
        }

        private void OnMessageFive(UniWebView view, UrlMessage message)
        {
        }

        /// <summary>
        /// Returns true in both cases; on a match it closes through CloseAndFlagOffline first.
        /// </summary>
        private bool OnShouldCloseFive(UniWebView view)
        {
            if (view == webView)
            {
                CloseAndFlagOffline();
                webView = null;
                return true;
            }
            return true;
        }

        /// <summary>
        /// Load variant that passes true to HideToolBar and calls webUI.HideBanner unless
        /// hideControls is set.
        /// </summary>
        private void LoadPageThree(string url)
        {
            // Assigned before Load, which reads the url property.
            webView.url = url;
            webView.Load();
            webView.HideToolBar(true);
            webView.Show();
            if (!hideControls)
            {
                webUI.HideBanner();
            }
        }

        /// <summary>
        /// Orientation handler that EnsureWebViewSeven attaches; both branches call the bar with
        /// LowerRight alignment, through SetButtonSpace for Portrait and SetButtonTarget otherwise.
        /// </summary>
        private UniWebViewEdgeInsets OnInsetsForOrientationFive(UniWebView view, DeviceOrientation orientation)
        {
            if (orientation == DeviceOrientation.Portrait)
            {
                webUI.SetButtonSpace(new Rect(197f, 1123f, Screen.width, (int)(Screen.height * 388f)), TextAnchor.LowerRight);
                return portraitInsets;
            }
            webUI.SetButtonTarget(new Rect(1542f, 417f, (int)(Screen.width * 1702f), Screen.height), TextAnchor.LowerRight);
            return landscapeInsets;
        }

        /// <summary>
        /// For the open view it closes through CloseAndSetLobby and returns true; for another view
        /// it returns false. EnsureWebViewFour attaches it.
        /// </summary>
        private bool OnShouldCloseSix(UniWebView view)
        {
            if (view == webView)
            {
                CloseAndSetLobby();
                webView = null;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Attached by EnsureWebViewThree and EnsureWebViewFive: for the open view it runs
        /// CloseForNoInternet; it returns false in both cases.
        /// </summary>
        private bool OnShouldCloseSeven(UniWebView view)
        {
            if (view == webView)
            {
                CloseForNoInternet();
                webView = null;
                return false;
            }
            return false;
        }

        /// <summary>
        /// Paired with EnsureWebView: for the open view it runs CloseToMenu and returns true, for
        /// another view false.
        /// </summary>
        private bool OnShouldClose(UniWebView view)
        {
            if (view == webView)
            {
                // CloseToMenu takes the bar away whatever hideControls holds, so a close requested
                // by the page removes it as well.
                CloseToMenu();
                webView = null;
                return true;
            }
            return false;
        }

        private void OnKeyCodeTwo(UniWebView view, int keyCode)
        {
        }

        /// <summary>
        /// Builds a view on a cylinder host; its bar tap runs CloseToLobbyHome and should-close
        /// goes to OnShouldCloseSix. Only ShowPageCustom calls it.
        /// </summary>
        private void EnsureWebViewFour()
        {
            if (webView == null)
            {
                webViewObject = GameObject.CreatePrimitive(PrimitiveType.Cylinder);
                webViewObject.transform.position = new Vector3(1071f, 1755f, 396f);
                webView = webViewObject.AddComponent<UniWebView>();
                webView.OnLoadComplete += new UniWebView.LoadCompleteDelegate(OnLoadCompleteTwo);
                // The bar comes from CreateAppFocusButton and its tap is bound through
                // BindSelectHandler.
                webUI = WebUI.CreateAppFocusButton();
                webUI.BindSelectHandler(CloseToLobbyHome);
                webView.OnWebViewShouldClose += new UniWebView.ShouldCloseDelegate(OnShouldCloseSix);
                webView.OnReceivedMessage += new UniWebView.ReceivedMessageDelegate(OnMessageTwelve);
                webView.OnReceivedKeyCode += new UniWebView.ReceiveKeyCodeDelegate(OnKeyCodeFive);
                webView.OnLoadBegin += new UniWebView.LoadBeginDelegate(OnLoadBeginEight);
                webView.InsetsForScreenOreitation += new UniWebView.InsetsForScreenChangeDelegate(OnInsetsForOrientationFour);
            }
        }

        /// <summary>
        /// Closes to the Lobby screen; OnShouldCloseTen calls it for the open view. The bar step is
        /// ShowAndDestroy, skipped when hideControls is set.
        /// </summary>
        public void ReturnToLobby()
        {
            if (CloseCallback != null)
            {
                // Runs once per assignment; the field is cleared right after.
                CloseCallback(closeTag);
                CloseCallback = null;
            }
            GameCore.Scene = AppScreen.Lobby;
            if (!hideControls)
            {
                webUI.ShowAndDestroy();
            }
            webView.Hide();
            PageStarted = null;
            Object.Destroy(webViewObject);
            webView.OnLoadComplete -= new UniWebView.LoadCompleteDelegate(OnLoadCompleteFour);
            webView.OnWebViewShouldClose -= new UniWebView.ShouldCloseDelegate(OnShouldCloseNine);
            webView.OnReceivedMessage -= new UniWebView.ReceivedMessageDelegate(OnMessageThree);
            webView.OnLoadBegin -= new UniWebView.LoadBeginDelegate(OnLoadBeginThree);
            webView.InsetsForScreenOreitation -= new UniWebView.InsetsForScreenChangeDelegate(OnInsetsForOrientationTwo);
            webView = null;
        }

        /// <summary>
        /// For the open view it closes through CloseForLobby and returns false; for another view it
        /// returns true.
        /// </summary>
        private bool OnShouldCloseEight(UniWebView view)
        {
            if (view == webView)
            {
                CloseForLobby();
                webView = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Load-begin handler: same order as the others (store url, PageStarted, EventBus.Forward,
        /// validation), with CloseWithError run on the first url that contains a DisableURLs entry.
        /// </summary>
        private void OnLoadBeginThree(UniWebView view, string url)
        {
            currentUrl = url;
            if (PageStarted != null)
            {
                PageStarted(url);
            }
            EventBus.Forward(EventBus.ChangeUrlEvent, url);
            if (!IdsSetting.Instance.IsValidationURL)
            {
                return;
            }
            // The first matching entry wins; the loop stops there because the close has already
            // nulled webView.
            foreach (string disabled in IdsSetting.Instance.DisableURLs)
            {
                if (url.Contains(disabled))
                {
                    CloseWithError();
                    break;
                }
            }
        }

        /// <summary>
        /// For the open view it closes through CloseOnNoNetwork and returns false; for another view
        /// it returns true.
        /// </summary>
        private bool OnShouldCloseNine(UniWebView view)
        {
            if (view == webView)
            {
                CloseOnNoNetwork();
                webView = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds through EnsureWebViewFour when no view is open. Online it loads through
        /// LoadPageEight; offline LoadPageFour loads a fixed string and the game moves to the
        /// NoInternet screen.
        /// </summary>
        public void ShowPageCustom(string url, UniWebViewEdgeInsets landscape = null, UniWebViewEdgeInsets portrait = null, bool noControls = false)
        {
            hideControls = noControls;
            if (portrait != null)
            {
                portraitInsets = portrait;
            }
            if (landscape != null)
            {
                landscapeInsets = landscape;
            }
            EnsureWebViewFour();
            if (InternetChecker.IsInternet())
            {
                LoadPageEight(url);
            }
            else
            {
                // Offline content replaces the requested url; the url passed in is not stored
                // anywhere.
                LoadPageFour("Custom Method Expected Data: ");
                GameCore.Scene = AppScreen.NoInternet;
            }
        }

        private void OnMessageSix(UniWebView view, UrlMessage message)
        {
        }

        private void OnMessageSeven(UniWebView view, UrlMessage message)
        {
        }

        /// <summary>
        /// Closes to the NoInternet screen; OnShouldCloseEleven and OnLoadBeginThree call it. The
        /// bar step is DismissPrompt, skipped when hideControls is set.
        /// </summary>
        public void CloseWithError()
        {
            if (CloseCallback != null)
            {
                CloseCallback(closeTag);
                CloseCallback = null;
            }
            GameCore.Scene = AppScreen.NoInternet;
            if (!hideControls)
            {
                webUI.DismissPrompt();
            }
            webView.Hide();
            PageStarted = null;
            // Destruction is deferred by Unity to the end of the frame, so the handler removals
            // below can still reach webView.
            Object.Destroy(webViewObject);
            webView.OnLoadComplete -= new UniWebView.LoadCompleteDelegate(OnLoadCompleteSix);
            webView.OnWebViewShouldClose -= new UniWebView.ShouldCloseDelegate(OnShouldCloseEleven);
            webView.OnReceivedMessage -= new UniWebView.ReceivedMessageDelegate(OnMessageFour);
            webView.OnLoadBegin -= new UniWebView.LoadBeginDelegate(OnLoadBeginSix);
            webView.InsetsForScreenOreitation -= new UniWebView.InsetsForScreenChangeDelegate(OnInsetsForOrientationEleven);
            webView = null;
        }

        /// <summary>
        /// Builds a view on a sphere host; its bar comes from CreateMacAddressButton and its tap
        /// runs CloseForLobby. ShowPageOrNullFallback, ShowPageOrGetIds, ShowClubPage and
        /// ShowRegisterPage call it.
        /// </summary>
        private void EnsureWebViewFive()
        {
            if (webView == null)
            {
                webViewObject = GameObject.CreatePrimitive(PrimitiveType.Sphere);
                webViewObject.transform.position = new Vector3(1989f, 848f, 1932f);
                webView = webViewObject.AddComponent<UniWebView>();
                webView.OnLoadComplete += new UniWebView.LoadCompleteDelegate(OnLoadCompleteSix);
                webUI = WebUI.CreateMacAddressButton();
                // Bound through BindConfirmHandler; the action is the full CloseForLobby teardown.
                webUI.BindConfirmHandler(CloseForLobby);
                webView.OnWebViewShouldClose += new UniWebView.ShouldCloseDelegate(OnShouldCloseSeven);
                webView.OnReceivedMessage += new UniWebView.ReceivedMessageDelegate(OnMessageFive);
                webView.OnReceivedKeyCode += new UniWebView.ReceiveKeyCodeDelegate(OnKeyCodeFive);
                webView.OnLoadBegin += new UniWebView.LoadBeginDelegate(OnLoadBeginTen);
                webView.InsetsForScreenOreitation += new UniWebView.InsetsForScreenChangeDelegate(OnInsetsForOrientationThree);
            }
        }

        /// <summary>
        /// Builds through EnsureWebViewTwo when no view is open. Online, LoadPageTwo loads the url;
        /// offline, LoadPageFour loads a fixed string and the game moves to the NoInternet screen.
        /// </summary>
        public void ShowPageOrTab(string url, UniWebViewEdgeInsets landscape = null, UniWebViewEdgeInsets portrait = null, bool noControls = false)
        {
            hideControls = noControls;
            if (portrait != null)
            {
                portraitInsets = portrait;
            }
            if (landscape != null)
            {
                landscapeInsets = landscape;
            }
            EnsureWebViewTwo();
            if (InternetChecker.IsInternet())
            {
                LoadPageTwo(url);
            }
            else
            {
                LoadPageFour("\t");
                GameCore.Scene = AppScreen.NoInternet;
            }
        }

        /// <summary>
        /// Builds through EnsureWebViewThree when no view is open. Online, LoadPageNine loads the
        /// url; offline, LoadPageSix loads a fixed message string in its place and the game moves
        /// to the Lobby screen.
        /// </summary>
        public void ShowPurchasePage(string url, UniWebViewEdgeInsets landscape = null, UniWebViewEdgeInsets portrait = null, bool noControls = false)
        {
            hideControls = noControls;
            if (portrait != null)
            {
                portraitInsets = portrait;
            }
            if (landscape != null)
            {
                landscapeInsets = landscape;
            }
            EnsureWebViewThree();
            if (InternetChecker.IsInternet())
            {
                LoadPageNine(url);
            }
            else
            {
                // The overlay stays open with this text as its url while the game shows the Lobby
                // screen behind it.
                LoadPageSix("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                GameCore.Scene = AppScreen.Lobby;
            }
        }

        private void OnKeyCodeThree(UniWebView view, int keyCode)
        {
        }

        /// <summary>
        /// Builds through EnsureWebViewSeven when no view is open. Online, LoadPageFour loads the
        /// url; offline, LoadPageNine loads a fixed string and the game moves to the Lobby screen.
        /// </summary>
        public void ShowPageOrSpace(string url, UniWebViewEdgeInsets landscape = null, UniWebViewEdgeInsets portrait = null, bool noControls = false)
        {
            hideControls = noControls;
            if (portrait != null)
            {
                portraitInsets = portrait;
            }
            if (landscape != null)
            {
                landscapeInsets = landscape;
            }
            EnsureWebViewSeven();
            if (InternetChecker.IsInternet())
            {
                LoadPageFour(url);
            }
            else
            {
                LoadPageNine(" ");
                GameCore.Scene = AppScreen.Lobby;
            }
        }

        /// <summary>
        /// Builds through EnsureWebView when no view is open, the same builder as the constructor.
        /// Online, LoadPageSeven loads the url; offline, LoadPageThree loads a fixed string and the
        /// game moves to the NoInternet screen.
        /// </summary>
        public void ShowActionPage(string url, UniWebViewEdgeInsets landscape = null, UniWebViewEdgeInsets portrait = null, bool noControls = false)
        {
            hideControls = noControls;
            if (portrait != null)
            {
                portraitInsets = portrait;
            }
            if (landscape != null)
            {
                landscapeInsets = landscape;
            }
            EnsureWebView();
            if (InternetChecker.IsInternet())
            {
                LoadPageSeven(url);
            }
            else
            {
                LoadPageThree("action");
                GameCore.Scene = AppScreen.NoInternet;
            }
        }

        private void OnMessageEight(UniWebView view, UrlMessage message)
        {
        }

        /// <summary>
        /// Closes to the NoInternet screen; OnLoadBeginNine calls it when a url is refused. The bar
        /// step is DismissPrompt, skipped when hideControls is set.
        /// </summary>
        public void CloseWithAlert()
        {
            if (CloseCallback != null)
            {
                CloseCallback(closeTag);
                CloseCallback = null;
            }
            GameCore.Scene = AppScreen.NoInternet;
            if (!hideControls)
            {
                webUI.DismissPrompt();
            }
            webView.Hide();
            PageStarted = null;
            Object.Destroy(webViewObject);
            webView.OnLoadComplete -= new UniWebView.LoadCompleteDelegate(OnLoadComplete);
            webView.OnWebViewShouldClose -= new UniWebView.ShouldCloseDelegate(OnShouldCloseFive);
            webView.OnReceivedMessage -= new UniWebView.ReceivedMessageDelegate(OnMessageTwelve);
            webView.OnLoadBegin -= new UniWebView.LoadBeginDelegate(OnLoadBeginNine);
            webView.InsetsForScreenOreitation -= new UniWebView.InsetsForScreenChangeDelegate(OnInsetsForOrientationSeven);
            webView = null;
        }

        /// <summary>
        /// Success shows the view again; failure writes a fixed prefix plus the error text to the
        /// Unity log and leaves the view up.
        /// </summary>
        private void OnLoadCompleteThree(UniWebView view, bool success, string errorMessage)
        {
            if (success)
            {
                view.Show();
            }
            else
            {
                Debug.Log("install" + errorMessage);
            }
        }

        /// <summary>
        /// Builds a view on a capsule host; its bar comes from CreateStarterPackageButton and its
        /// tap runs CloseToLobby. Only ShowPageOrContents calls it.
        /// </summary>
        private void EnsureWebViewSix()
        {
            if (webView == null)
            {
                webViewObject = GameObject.CreatePrimitive(PrimitiveType.Capsule);
                webViewObject.transform.position = new Vector3(1910f, 1343f, 1083f);
                webView = webViewObject.AddComponent<UniWebView>();
                webView.OnLoadComplete += new UniWebView.LoadCompleteDelegate(OnLoadCompleteFive);
                webUI = WebUI.CreateStarterPackageButton();
                // Bound through BindClickCallback, so a bar tap closes to the Lobby screen.
                webUI.BindClickCallback(CloseToLobby);
                webView.OnWebViewShouldClose += new UniWebView.ShouldCloseDelegate(OnShouldCloseFour);
                webView.OnReceivedMessage += new UniWebView.ReceivedMessageDelegate(OnMessageTwo);
                webView.OnReceivedKeyCode += new UniWebView.ReceiveKeyCodeDelegate(OnKeyCodeTwo);
                // OnLoadBeginTwo refuses urls by closing through CloseForLobby.
                webView.OnLoadBegin += new UniWebView.LoadBeginDelegate(OnLoadBeginTwo);
                webView.InsetsForScreenOreitation += new UniWebView.InsetsForScreenChangeDelegate(OnInsetsForOrientationTwo);
            }
        }

        /// <summary>
        /// Empty handler attached by EnsureWebView: key codes reach it and are dropped.
        /// </summary>
        private void OnReceivedKeyCode(UniWebView view, int keyCode)
        {
        }

        /// <summary>
        /// Builds through EnsureWebViewFive when no view is open. Online, LoadPageTwo loads the
        /// url; offline, LoadPageNine loads a fixed format string as given, with no value put into
        /// it, and the game moves to the Lobby screen.
        /// </summary>
        public void ShowClubPage(string url, UniWebViewEdgeInsets landscape = null, UniWebViewEdgeInsets portrait = null, bool noControls = false)
        {
            hideControls = noControls;
            if (portrait != null)
            {
                portraitInsets = portrait;
            }
            if (landscape != null)
            {
                landscapeInsets = landscape;
            }
            EnsureWebViewFive();
            if (InternetChecker.IsInternet())
            {
                LoadPageTwo(url);
            }
            else
            {
                LoadPageNine("https://games.example/{0}");
                GameCore.Scene = AppScreen.Lobby;
            }
        }

        /// <summary>
        /// Closes to the NoInternet screen; OnLoadBeginTen calls it when a url is refused. The bar
        /// step is DismissBanner, skipped when hideControls is set.
        /// </summary>
        public void CloseWithRetry()
        {
            if (CloseCallback != null)
            {
                CloseCallback(closeTag);
                CloseCallback = null;
            }
            GameCore.Scene = AppScreen.NoInternet;
            if (!hideControls)
            {
                webUI.DismissBanner();
            }
            webView.Hide();
            PageStarted = null;
            // Queued for destruction at the end of the frame; webView stays usable until then.
            Object.Destroy(webViewObject);
            webView.OnLoadComplete -= new UniWebView.LoadCompleteDelegate(OnLoadComplete);
            webView.OnWebViewShouldClose -= new UniWebView.ShouldCloseDelegate(OnShouldCloseEleven);
            webView.OnReceivedMessage -= new UniWebView.ReceivedMessageDelegate(OnMessageSeven);
            webView.OnLoadBegin -= new UniWebView.LoadBeginDelegate(OnLoadBegin);
            webView.InsetsForScreenOreitation -= new UniWebView.InsetsForScreenChangeDelegate(OnInsetsForOrientationThree);
            webView = null;
        }

        /// <summary>
        /// Portrait calls SetButtonGeometry and every other orientation SetButtonBox, both aligned
        /// UpperLeft; only the Rect width and height scale with the screen.
        /// </summary>
        private UniWebViewEdgeInsets OnInsetsForOrientationSix(UniWebView view, DeviceOrientation orientation)
        {
            if (orientation == DeviceOrientation.Portrait)
            {
                webUI.SetButtonGeometry(new Rect(249f, 1382f, Screen.width, (int)(Screen.height * 1559f)), TextAnchor.UpperLeft);
                return portraitInsets;
            }
            webUI.SetButtonBox(new Rect(408f, 487f, (int)(Screen.width * 528f), Screen.height), TextAnchor.UpperLeft);
            return landscapeInsets;
        }

        /// <summary>
        /// Load-begin handler that EnsureWebViewEight attaches: posts through EventBus.Push and, on
        /// the first disabled match, closes through CloseAndFlagOffline.
        /// </summary>
        private void OnLoadBeginFour(UniWebView view, string url)
        {
            currentUrl = url;
            if (PageStarted != null)
            {
                PageStarted(url);
            }
            EventBus.Push(EventBus.ChangeUrlEvent, url);
            if (!IdsSetting.Instance.IsValidationURL)
            {
                return;
            }
            // Read fresh from IdsSetting on every load, so changes to the list apply to the next
            // url that starts loading.
            foreach (string disabled in IdsSetting.Instance.DisableURLs)
            {
                if (url.Contains(disabled))
                {
                    CloseAndFlagOffline();
                    break;
                }
            }
        }

        /// <summary>
        /// Closes to the Lobby screen; EnsureWebViewTwo and EnsureWebViewFive bind it to their
        /// bars, and OnShouldCloseEight, OnLoadBeginTwo and OnLoadBeginEight call it. The bar step
        /// is webUI.Hide, skipped when hideControls is set.
        /// </summary>
        public void CloseForLobby()
        {
            if (CloseCallback != null)
            {
                CloseCallback(closeTag);
                CloseCallback = null;
            }
            // Set after CloseCallback, so the callback still sees the previous screen.
            GameCore.Scene = AppScreen.Lobby;
            if (!hideControls)
            {
                webUI.Hide();
            }
            webView.Hide();
            PageStarted = null;
            Object.Destroy(webViewObject);
            webView.OnLoadComplete -= new UniWebView.LoadCompleteDelegate(OnLoadCompleteSix);
            webView.OnWebViewShouldClose -= new UniWebView.ShouldCloseDelegate(OnShouldCloseThree);
            webView.OnReceivedMessage -= new UniWebView.ReceivedMessageDelegate(OnMessageEleven);
            webView.OnLoadBegin -= new UniWebView.LoadBeginDelegate(OnLoadBeginThree);
            webView.InsetsForScreenOreitation -= new UniWebView.InsetsForScreenChangeDelegate(OnInsetsForOrientationSeven);
            // Nulled last; the removals above still need the reference.
            webView = null;
        }

        /// <summary>
        /// Load-begin handler with EventBus.Forward; on the first url containing a DisableURLs
        /// entry it closes through CloseWithLobbyReset.
        /// </summary>
        private void OnLoadBeginFive(UniWebView view, string url)
        {
            currentUrl = url;
            if (PageStarted != null)
            {
                PageStarted(url);
            }
            EventBus.Forward(EventBus.ChangeUrlEvent, url);
            if (!IdsSetting.Instance.IsValidationURL)
            {
                return;
            }
            foreach (string disabled in IdsSetting.Instance.DisableURLs)
            {
                if (url.Contains(disabled))
                {
                    CloseWithLobbyReset();
                    break;
                }
            }
        }

        /// <summary>
        /// Load variant that passes false to HideToolBar and, unless hideControls is set, calls
        /// webUI.ShowBanner.
        /// </summary>
        private void LoadPageFour(string url)
        {
            // Assigned before Load, which reads this property.
            webView.url = url;
            webView.Load();
            webView.HideToolBar(false);
            webView.Show();
            if (!hideControls)
            {
                webUI.ShowBanner();
            }
        }

        /// <summary>
        /// Builds through EnsureWebViewSeven when no view is open. Online, LoadPageThree loads the
        /// url; offline, LoadPageFive loads a fixed string and the game moves to the Lobby screen.
        /// </summary>
        public void ShowEmptyFallback(string url, UniWebViewEdgeInsets landscape = null, UniWebViewEdgeInsets portrait = null, bool noControls = false)
        {
            hideControls = noControls;
            if (portrait != null)
            {
                portraitInsets = portrait;
            }
            if (landscape != null)
            {
                landscapeInsets = landscape;
            }
            EnsureWebViewSeven();
            if (InternetChecker.IsInternet())
            {
                LoadPageThree(url);
            }
            else
            {
                LoadPageFive("empty");
                GameCore.Scene = AppScreen.Lobby;
            }
        }

        /// <summary>
        /// Both branches use SetButtonArea; portrait aligns LowerRight and every other orientation
        /// MiddleLeft.
        /// </summary>
        private UniWebViewEdgeInsets OnInsetsForOrientationSeven(UniWebView view, DeviceOrientation orientation)
        {
            if (orientation == DeviceOrientation.Portrait)
            {
                webUI.SetButtonArea(new Rect(134f, 1371f, Screen.width, (int)(Screen.height * 683f)), TextAnchor.LowerRight);
                return portraitInsets;
            }
            webUI.SetButtonArea(new Rect(854f, 847f, (int)(Screen.width * 320f), Screen.height), TextAnchor.MiddleLeft);
            return landscapeInsets;
        }

        /// <summary>
        /// Builds a view on a cube host; its bar comes from CreateEnableSound and its tap runs
        /// CloseToStore. ShowPageOrLobbyFallback, ShowPageOrSpace, ShowEmptyFallback and
        /// ShowPageOrF call it.
        /// </summary>
        private void EnsureWebViewSeven()
        {
            if (webView == null)
            {
                webViewObject = GameObject.CreatePrimitive(PrimitiveType.Cube);
                webViewObject.transform.position = new Vector3(1825f, 877f, 349f);
                webView = webViewObject.AddComponent<UniWebView>();
                webView.OnLoadComplete += new UniWebView.LoadCompleteDelegate(OnLoadCompleteSeven);
                webUI = WebUI.CreateEnableSound();
                webUI.BindClickHandler(CloseToStore);
                // OnShouldCloseTwo closes through CloseWithFailure, so a close asked for by the
                // page ends on the NoInternet screen, while a bar tap ends on the Lobby screen.
                webView.OnWebViewShouldClose += new UniWebView.ShouldCloseDelegate(OnShouldCloseTwo);
                webView.OnReceivedMessage += new UniWebView.ReceivedMessageDelegate(OnMessageOne);
                webView.OnReceivedKeyCode += new UniWebView.ReceiveKeyCodeDelegate(OnKeyCodeOne);
                // OnLoadBeginNine refuses urls by closing through CloseWithAlert.
                webView.OnLoadBegin += new UniWebView.LoadBeginDelegate(OnLoadBeginNine);
                webView.InsetsForScreenOreitation += new UniWebView.InsetsForScreenChangeDelegate(OnInsetsForOrientationFive);
            }
        }

        /// <summary>
        /// Load variant that passes false to HideToolBar and calls webUI.HidePanel unless
        /// hideControls is set.
        /// </summary>
        private void LoadPageFive(string url)
        {
            webView.url = url;
            webView.Load();
            webView.HideToolBar(false);
            webView.Show();
            if (!hideControls)
            {
                webUI.HidePanel();
            }
        }

        /// <summary>
        /// Closes to the NoInternet screen; OnShouldCloseFour, OnShouldCloseFive and
        /// OnLoadBeginFour call it. The bar step is webUI.Hide, skipped when hideControls is set.
        /// </summary>
        public void CloseAndFlagOffline()
        {
            if (CloseCallback != null)
            {
                CloseCallback(closeTag);
                CloseCallback = null;
            }
            GameCore.Scene = AppScreen.NoInternet;
            if (!hideControls)
            {
                webUI.Hide();
            }
            webView.Hide();
            PageStarted = null;
            // Unity defers this destruction to the end of the frame, so webView remains valid for
            // the removals below.
            Object.Destroy(webViewObject);
            webView.OnLoadComplete -= new UniWebView.LoadCompleteDelegate(OnLoadCompleteSeven);
            webView.OnWebViewShouldClose -= new UniWebView.ShouldCloseDelegate(OnShouldCloseFive);
            webView.OnReceivedMessage -= new UniWebView.ReceivedMessageDelegate(OnMessageSix);
            webView.OnLoadBegin -= new UniWebView.LoadBeginDelegate(OnLoadBeginSix);
            webView.InsetsForScreenOreitation -= new UniWebView.InsetsForScreenChangeDelegate(OnInsetsForOrientationTwelve);
            webView = null;
        }

        /// <summary>
        /// Empty handler attached by EnsureWebView: page messages reach it and are dropped.
        /// </summary>
        private void OnReceivedMessage(UniWebView view, UrlMessage message)
        {
        }

        /// <summary>
        /// Builds a view on a cube host; its bar comes from CreateAndroidNotificationButton and its
        /// tap runs CloseWithFailure. ShowPageOrCrashReport and ShowPageOrNewline call it.
        /// </summary>
        private void EnsureWebViewEight()
        {
            if (webView == null)
            {
                webViewObject = GameObject.CreatePrimitive(PrimitiveType.Cube);
                webViewObject.transform.position = new Vector3(1093f, 1013f, 741f);
                webView = webViewObject.AddComponent<UniWebView>();
                webView.OnLoadComplete += new UniWebView.LoadCompleteDelegate(OnLoadCompleteTwo);
                webUI = WebUI.CreateAndroidNotificationButton();
                webUI.BindClickHandler(CloseWithFailure);
                webView.OnWebViewShouldClose += new UniWebView.ShouldCloseDelegate(OnShouldCloseTwo);
                webView.OnReceivedMessage += new UniWebView.ReceivedMessageDelegate(OnMessageSeven);
                webView.OnReceivedKeyCode += new UniWebView.ReceiveKeyCodeDelegate(OnKeyCodeSix);
                // OnLoadBeginFour posts through EventBus.Push and closes through
                // CloseAndFlagOffline on a disabled url.
                webView.OnLoadBegin += new UniWebView.LoadBeginDelegate(OnLoadBeginFour);
                webView.InsetsForScreenOreitation += new UniWebView.InsetsForScreenChangeDelegate(OnInsetsForOrientationNine);
            }
        }

        private void OnMessageNine(UniWebView view, UrlMessage message)
        {
        }

        private void OnKeyCodeFour(UniWebView view, int keyCode)
        {
        }

        public string GetCurrentUrlFive()
        {
            return currentUrl;
        }

        /// <summary>
        /// Load variant that passes true to HideToolBar and calls webUI.ShowBanner unless
        /// hideControls is set.
        /// </summary>
        private void LoadPageSix(string url)
        {
            // Assigned before Load so the load picks up this url.
            webView.url = url;
            webView.Load();
            webView.HideToolBar(true);
            webView.Show();
            if (!hideControls)
            {
                webUI.ShowBanner();
            }
        }

        /// <summary>
        /// Load-begin handler paired with EnsureWebView and removed by CloseToMenu. It posts
        /// through EventBus.Dispatch and, on the first url containing a DisableURLs entry, closes
        /// through CloseToMenu.
        /// </summary>
        private void OnLoadBegin(UniWebView view, string url)
        {
            // Stored before PageStarted runs, so the getters match the url being reported.
            currentUrl = url;
            if (PageStarted != null)
            {
                PageStarted(url);
            }
            EventBus.Dispatch(EventBus.ChangeUrlEvent, url);
            if (!IdsSetting.Instance.IsValidationURL)
            {
                return;
            }
            foreach (string disabled in IdsSetting.Instance.DisableURLs)
            {
                if (url.Contains(disabled))
                {
                    // CloseToMenu nulls webView, so the loop stops here instead of checking the
                    // remaining entries.
                    CloseToMenu();
                    break;
                }
            }
        }

        /// <summary>
        /// Load-begin handler that posts through EventBus.Notify and closes through
        /// CloseWithOfflineFlag on the first disabled match.
        /// </summary>
        private void OnLoadBeginSix(UniWebView view, string url)
        {
            currentUrl = url;
            if (PageStarted != null)
            {
                PageStarted(url);
            }
            EventBus.Notify(EventBus.ChangeUrlEvent, url);
            if (!IdsSetting.Instance.IsValidationURL)
            {
                return;
            }
            foreach (string disabled in IdsSetting.Instance.DisableURLs)
            {
                if (url.Contains(disabled))
                {
                    CloseWithOfflineFlag();
                    break;
                }
            }
        }

        /// <summary>
        /// Load variant that passes true to HideToolBar and calls webUI.ShowPrompt unless
        /// hideControls is set.
        /// </summary>
        private void LoadPageSeven(string url)
        {
            // Assigned before Load, which takes its page from this property.
            webView.url = url;
            webView.Load();
            webView.HideToolBar(true);
            webView.Show();
            if (!hideControls)
            {
                webUI.ShowPrompt();
            }
        }

        /// <summary>
        /// Load-begin handler that posts through EventBus.Fire and closes through
        /// CloseWithOfflineFlag on the first url containing a DisableURLs entry.
        /// </summary>
        private void OnLoadBeginSeven(UniWebView view, string url)
        {
            currentUrl = url;
            if (PageStarted != null)
            {
                PageStarted(url);
            }
            EventBus.Fire(EventBus.ChangeUrlEvent, url);
            if (!IdsSetting.Instance.IsValidationURL)
            {
                return;
            }
            foreach (string disabled in IdsSetting.Instance.DisableURLs)
            {
                if (url.Contains(disabled))
                {
                    CloseWithOfflineFlag();
                    break;
                }
            }
        }

        private void OnMessageTen(UniWebView view, UrlMessage message)
        {
        }

        /// <summary>
        /// Closes to the NoInternet screen. The bar step is ShowAndRemove, skipped when
        /// hideControls is set; the rest matches the other Close methods.
        /// </summary>
        public void CloseSilently()
        {
            if (CloseCallback != null)
            {
                CloseCallback(closeTag);
                CloseCallback = null;
            }
            GameCore.Scene = AppScreen.NoInternet;
            if (!hideControls)
            {
                webUI.ShowAndRemove();
            }
            webView.Hide();
            PageStarted = null;
            // The host goes at the end of the frame, not right away, which keeps webView usable
            // below.
            Object.Destroy(webViewObject);
            webView.OnLoadComplete -= new UniWebView.LoadCompleteDelegate(OnLoadCompleteSeven);
            webView.OnWebViewShouldClose -= new UniWebView.ShouldCloseDelegate(OnShouldCloseEight);
            webView.OnReceivedMessage -= new UniWebView.ReceivedMessageDelegate(OnMessageEight);
            webView.OnLoadBegin -= new UniWebView.LoadBeginDelegate(OnLoadBeginTen);
            webView.InsetsForScreenOreitation -= new UniWebView.InsetsForScreenChangeDelegate(OnInsetsForOrientationFour);
            webView = null;
        }

        /// <summary>
        /// Portrait calls SetButtonZone with MiddleLeft and every other orientation SetButtonView
        /// with MiddleCenter; the stored insets come back unchanged.
        /// </summary>
        private UniWebViewEdgeInsets OnInsetsForOrientationEight(UniWebView view, DeviceOrientation orientation)
        {
            if (orientation == DeviceOrientation.Portrait)
            {
                webUI.SetButtonZone(new Rect(346f, 974f, Screen.width, (int)(Screen.height * 1003f)), TextAnchor.MiddleLeft);
                return portraitInsets;
            }
            webUI.SetButtonView(new Rect(943f, 1614f, (int)(Screen.width * 1843f), Screen.height), TextAnchor.MiddleCenter);
            return landscapeInsets;
        }

        public string GetCurrentUrlSix()
        {
            return currentUrl;
        }

        /// <summary>
        /// Builds through EnsureWebViewSeven when no view is open. Online, LoadPageSix loads the
        /// url; offline, LoadPageEight loads a fixed string and the game moves to the Lobby screen.
        /// </summary>
        public void ShowPageOrF(string url, UniWebViewEdgeInsets landscape = null, UniWebViewEdgeInsets portrait = null, bool noControls = false)
        {
            hideControls = noControls;
            if (portrait != null)
            {
                portraitInsets = portrait;
            }
            if (landscape != null)
            {
                landscapeInsets = landscape;
            }
            EnsureWebViewSeven();
            if (InternetChecker.IsInternet())
            {
                LoadPageSix(url);
            }
            else
            {
                LoadPageEight("f");
                GameCore.Scene = AppScreen.Lobby;
            }
        }

        /// <summary>
        /// Builds through EnsureWebViewEight when no view is open. Both branches use LoadPageThree;
        /// offline it loads a fixed string in place of the url and the game moves to the Lobby
        /// screen.
        /// </summary>
        public void ShowPageOrNewline(string url, UniWebViewEdgeInsets landscape = null, UniWebViewEdgeInsets portrait = null, bool noControls = false)
        {
            hideControls = noControls;
            if (portrait != null)
            {
                portraitInsets = portrait;
            }
            if (landscape != null)
            {
                landscapeInsets = landscape;
            }
            EnsureWebViewEight();
            if (InternetChecker.IsInternet())
            {
                LoadPageThree(url);
            }
            else
            {
                LoadPageThree("\n");
                GameCore.Scene = AppScreen.Lobby;
            }
        }

        /// <summary>
        /// Success shows the view again; failure logs a fixed prefix joined to the error text.
        /// </summary>
        private void OnLoadCompleteFour(UniWebView view, bool success, string errorMessage)
        {
            if (success)
            {
                view.Show();
            }
            else
            {
                Debug.Log("position" + errorMessage);
            }
        }

        private void OnKeyCodeFive(UniWebView view, int keyCode)
        {
        }

        /// <summary>
        /// Load-begin handler that EnsureWebViewFour attaches: posts through EventBus.Fire and
        /// closes through CloseForLobby on the first disabled match.
        /// </summary>
        private void OnLoadBeginEight(UniWebView view, string url)
        {
            currentUrl = url;
            if (PageStarted != null)
            {
                PageStarted(url);
            }
            EventBus.Fire(EventBus.ChangeUrlEvent, url);
            if (!IdsSetting.Instance.IsValidationURL)
            {
                return;
            }
            foreach (string disabled in IdsSetting.Instance.DisableURLs)
            {
                if (url.Contains(disabled))
                {
                    CloseForLobby();
                    break;
                }
            }
        }

        /// <summary>
        /// Teardown paired with EnsureWebView. It runs CloseCallback once, moves the game to the
        /// Lobby screen, hides and removes the bar, then hides and destroys the view. webView
        /// must be set when this runs.
        /// </summary>
        public void CloseToMenu()
        {
            if (CloseCallback != null)
            {
                CloseCallback(closeTag);
                CloseCallback = null;
            }
            GameCore.Scene = AppScreen.Lobby;
            // The bar goes whatever the most recent Show call set for hideControls, since an
            // earlier Show may have shown it.
            webUI.Hide();
            webView.Hide();
            PageStarted = null;
            // Destruction runs at the end of the frame, so webView still holds a live component
            // for the removals below.
            Object.Destroy(webViewObject);
            webView.OnLoadComplete -= new UniWebView.LoadCompleteDelegate(OnLoadComplete);
            webView.OnWebViewShouldClose -= new UniWebView.ShouldCloseDelegate(OnShouldClose);
            webView.OnReceivedMessage -= new UniWebView.ReceivedMessageDelegate(OnReceivedMessage);
            webView.OnLoadBegin -= new UniWebView.LoadBeginDelegate(OnLoadBegin);
            webView.InsetsForScreenOreitation -= new UniWebView.InsetsForScreenChangeDelegate(OnInsetsForOrientation);
            // Set last; the next Show builds a fresh view and bar through its Ensure method.
            webView = null;
        }

        /// <summary>
        /// Load-complete handler that EnsureWebViewSix attaches: success shows the view again;
        /// failure logs a fixed prefix joined to the error text.
        /// </summary>
        private void OnLoadCompleteFive(UniWebView view, bool success, string errorMessage)
        {
            if (success)
            {
                view.Show();
            }
            else
            {
                Debug.Log("UserID:\n" + errorMessage);
            }
        }

        /// <summary>
        /// Portrait calls SetButtonGeometry and every other orientation SetButtonFrame; each Rect
        /// keeps a fixed x and y.
        /// </summary>
        private UniWebViewEdgeInsets OnInsetsForOrientationNine(UniWebView view, DeviceOrientation orientation)
        {
            if (orientation == DeviceOrientation.Portrait)
            {
                webUI.SetButtonGeometry(new Rect(1953f, 1714f, Screen.width, (int)(Screen.height * 1676f)), TextAnchor.MiddleLeft);
                return portraitInsets;
            }
            webUI.SetButtonFrame(new Rect(562f, 977f, (int)(Screen.width * 1948f), Screen.height), TextAnchor.UpperLeft);
            return landscapeInsets;
        }

        /// <summary>
        /// Closes to the Lobby screen. The bar step is ShowThenDestroy, skipped when hideControls
        /// is set.
        /// </summary>
        public void CloseAndReset()
        {
            if (CloseCallback != null)
            {
                // Fired before GameCore.Scene changes; clearing it after the call stops a second
                // close from firing it again.
                CloseCallback(closeTag);
                CloseCallback = null;
            }
            GameCore.Scene = AppScreen.Lobby;
            if (!hideControls)
            {
                webUI.ShowThenDestroy();
            }
            webView.Hide();
            PageStarted = null;
            Object.Destroy(webViewObject);
            webView.OnLoadComplete -= new UniWebView.LoadCompleteDelegate(OnLoadCompleteTwo);
            webView.OnWebViewShouldClose -= new UniWebView.ShouldCloseDelegate(OnShouldCloseSeven);
            webView.OnReceivedMessage -= new UniWebView.ReceivedMessageDelegate(OnMessageTwo);
            webView.OnLoadBegin -= new UniWebView.LoadBeginDelegate(OnLoadBeginSix);
            webView.InsetsForScreenOreitation -= new UniWebView.InsetsForScreenChangeDelegate(OnInsetsForOrientationNine);
            webView = null;
        }

        /// <summary>
        /// Builds through EnsureWebViewThree when no view is open. Both branches use LoadPageTwo;
        /// offline it loads a fixed string in place of the url and the game moves to the Lobby
        /// screen.
        /// </summary>
        public void ShowCoinsPage(string url, UniWebViewEdgeInsets landscape = null, UniWebViewEdgeInsets portrait = null, bool noControls = false)
        {
            hideControls = noControls;
            if (portrait != null)
            {
                portraitInsets = portrait;
            }
            if (landscape != null)
            {
                landscapeInsets = landscape;
            }
            EnsureWebViewThree();
            if (InternetChecker.IsInternet())
            {
                LoadPageTwo(url);
            }
            else
            {
                LoadPageTwo("Coins");
                GameCore.Scene = AppScreen.Lobby;
            }
        }

        /// <summary>
        /// Returns false in both cases; on a match it first closes through ReturnToLobby.
        /// </summary>
        private bool OnShouldCloseTen(UniWebView view)
        {
            if (view == webView)
            {
                ReturnToLobby();
                webView = null;
                return false;
            }
            return false;
        }

        /// <summary>
        /// Returns the last url that began loading, even after the overlay has closed.
        /// </summary>
        public string GetCurrentUrlSeven()
        {
            return currentUrl;
        }

        /// <summary>
        /// Closes to the NoInternet screen; OnShouldCloseNine calls it for the open view. The bar
        /// step is DismissBadge, skipped when hideControls is set.
        /// </summary>
        public void CloseOnNoNetwork()
        {
            if (CloseCallback != null)
            {
                CloseCallback(closeTag);
                CloseCallback = null;
            }
            GameCore.Scene = AppScreen.NoInternet;
            if (!hideControls)
            {
                webUI.DismissBadge();
            }
            webView.Hide();
            PageStarted = null;
            // Queued by Unity until the end of the frame; webView keeps working for the removals
            // that follow.
            Object.Destroy(webViewObject);
            webView.OnLoadComplete -= new UniWebView.LoadCompleteDelegate(OnLoadCompleteFive);
            webView.OnWebViewShouldClose -= new UniWebView.ShouldCloseDelegate(OnShouldCloseTen);
            webView.OnReceivedMessage -= new UniWebView.ReceivedMessageDelegate(OnMessageTen);
            webView.OnLoadBegin -= new UniWebView.LoadBeginDelegate(OnLoadBeginFour);
            webView.InsetsForScreenOreitation -= new UniWebView.InsetsForScreenChangeDelegate(OnInsetsForOrientationEight);
            webView = null;
        }

        /// <summary>
        /// Load variant used by ShowPageOrStoppage and ShowPageOrNotification: passes true to
        /// HideToolBar and calls webUI.Show unless hideControls is set.
        /// </summary>
        private void LoadPage(string url)
        {
            // Assigned before Load, which loads whatever this property holds.
            webView.url = url;
            webView.Load();
            webView.HideToolBar(true);
            // The view is shown before the load finishes; the load-complete handler only adds a
            // second Show on success.
            webView.Show();
            if (!hideControls)
            {
                webUI.Show();
            }
        }

        public string GetCurrentUrlEight()
        {
            return currentUrl;
        }

        /// <summary>
        /// Load-complete handler that EnsureWebViewTwo and EnsureWebViewFive attach: success shows
        /// the view again; failure logs a fixed prefix joined to the error text.
        /// </summary>
        private void OnLoadCompleteSix(UniWebView view, bool success, string errorMessage)
        {
            if (success)
            {
                view.Show();
            }
            else
            {
                Debug.Log("install" + errorMessage);
            }
        }

        /// <summary>
        /// Load variant that passes false to HideToolBar and calls webUI.ShowLabel unless
        /// hideControls is set.
        /// </summary>
        private void LoadPageEight(string url)
        {
            webView.url = url;
            webView.Load();
            webView.HideToolBar(false);
            webView.Show();
            if (!hideControls)
            {
                webUI.ShowLabel();
            }
        }

        public string GetCurrentUrlNine()
        {
            return currentUrl;
        }

        /// <summary>
        /// Builds through EnsureWebViewFive when no view is open. Both branches use LoadPageThree;
        /// offline it loads a fixed string instead of the url and the game moves to the Lobby
        /// screen.
        /// </summary>
        public void ShowRegisterPage(string url, UniWebViewEdgeInsets landscape = null, UniWebViewEdgeInsets portrait = null, bool noControls = false)
        {
            hideControls = noControls;
            if (portrait != null)
            {
                portraitInsets = portrait;
            }
            if (landscape != null)
            {
                landscapeInsets = landscape;
            }
            EnsureWebViewFive();
            if (InternetChecker.IsInternet())
            {
                LoadPageThree(url);
            }
            else
            {
                LoadPageThree("RegisterURL");
                GameCore.Scene = AppScreen.Lobby;
            }
        }

        /// <summary>
        /// Closes to the Lobby screen; EnsureWebViewSeven binds it to its bar. The bar step is
        /// DismissBanner, skipped when hideControls is set.
        /// </summary>
        public void CloseToStore()
        {
            if (CloseCallback != null)
            {
                CloseCallback(closeTag);
                CloseCallback = null;
            }
            GameCore.Scene = AppScreen.Lobby;
            if (!hideControls)
            {
                webUI.DismissBanner();
            }
            webView.Hide();
            PageStarted = null;
            // The host is destroyed at the end of the frame, leaving webView valid for the
            // removals below.
            Object.Destroy(webViewObject);
            webView.OnLoadComplete -= new UniWebView.LoadCompleteDelegate(OnLoadCompleteFive);
            webView.OnWebViewShouldClose -= new UniWebView.ShouldCloseDelegate(OnShouldCloseThree);
            webView.OnReceivedMessage -= new UniWebView.ReceivedMessageDelegate(OnMessageEight);
            webView.OnLoadBegin -= new UniWebView.LoadBeginDelegate(OnLoadBeginEight);
            webView.InsetsForScreenOreitation -= new UniWebView.InsetsForScreenChangeDelegate(OnInsetsForOrientationSix);
            webView = null;
        }

        /// <summary>
        /// Closes to the NoInternet screen; OnLoadBeginSix and OnLoadBeginSeven call it when a url
        /// is refused. The bar step is DismissBanner, skipped when hideControls is set.
        /// </summary>
        public void CloseWithOfflineFlag()
        {
            if (CloseCallback != null)
            {
                CloseCallback(closeTag);
                CloseCallback = null;
            }
            GameCore.Scene = AppScreen.NoInternet;
            if (!hideControls)
            {
                webUI.DismissBanner();
            }
            webView.Hide();
            PageStarted = null;
            Object.Destroy(webViewObject);
            webView.OnLoadComplete -= new UniWebView.LoadCompleteDelegate(OnLoadCompleteSeven);
            webView.OnWebViewShouldClose -= new UniWebView.ShouldCloseDelegate(OnShouldCloseEight);
            webView.OnReceivedMessage -= new UniWebView.ReceivedMessageDelegate(OnMessageSeven);
            webView.OnLoadBegin -= new UniWebView.LoadBeginDelegate(OnLoadBeginTen);
            webView.InsetsForScreenOreitation -= new UniWebView.InsetsForScreenChangeDelegate(OnInsetsForOrientationFour);
            // Nulled after the removals; the next Show builds a new view.
            webView = null;
        }

        /// <summary>
        /// For the open view it closes through CloseWithError and returns false; for another view
        /// it returns true.
        /// </summary>
        private bool OnShouldCloseEleven(UniWebView view)
        {
            if (view == webView)
            {
                CloseWithError();
                webView = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Load variant that passes true to HideToolBar and calls webUI.ShowTitle unless
        /// hideControls is set.
        /// </summary>
        private void LoadPageNine(string url)
        {
            // Assigned before Load, which reads this property.
            webView.url = url;
            webView.Load();
            webView.HideToolBar(true);
            webView.Show();
            if (!hideControls)
            {
                webUI.ShowTitle();
            }
        }

        /// <summary>
        /// Load-begin handler that EnsureWebViewSeven attaches: posts through EventBus.Notify and
        /// closes through CloseWithAlert on the first url containing a DisableURLs entry.
        /// </summary>
        private void OnLoadBeginNine(UniWebView view, string url)
        {
            currentUrl = url;
            if (PageStarted != null)
            {
                PageStarted(url);
            }
            EventBus.Notify(EventBus.ChangeUrlEvent, url);
            if (!IdsSetting.Instance.IsValidationURL)
            {
                return;
            }
            foreach (string disabled in IdsSetting.Instance.DisableURLs)
            {
                if (url.Contains(disabled))
                {
                    CloseWithAlert();
                    break;
                }
            }
        }

        /// <summary>
        /// Closes to the Lobby screen; OnLoadBeginFive calls it when a url is refused. The bar step
        /// is DismissLabel, skipped when hideControls is set.
        /// </summary>
        public void CloseWithLobbyReset()
        {
            if (CloseCallback != null)
            {
                CloseCallback(closeTag);
                CloseCallback = null;
            }
            GameCore.Scene = AppScreen.Lobby;
            if (!hideControls)
            {
                webUI.DismissLabel();
            }
            webView.Hide();
            PageStarted = null;
            // Unity runs the destruction after the current update loop, so the following removals
            // still reach webView.
            Object.Destroy(webViewObject);
            webView.OnLoadComplete -= new UniWebView.LoadCompleteDelegate(OnLoadCompleteSeven);
            webView.OnWebViewShouldClose -= new UniWebView.ShouldCloseDelegate(OnShouldCloseSeven);
            webView.OnReceivedMessage -= new UniWebView.ReceivedMessageDelegate(OnMessageNine);
            webView.OnLoadBegin -= new UniWebView.LoadBeginDelegate(OnLoadBeginSix);
            webView.InsetsForScreenOreitation -= new UniWebView.InsetsForScreenChangeDelegate(OnInsetsForOrientation);
            webView = null;
        }

        public string GetCurrentUrlTen()
        {
            return currentUrl;
        }

        /// <summary>
        /// Closes to the Lobby screen; EnsureWebViewFour binds it to its bar and OnShouldCloseThree
        /// calls it. The bar step is DismissHint, skipped when hideControls is set.
        /// </summary>
        public void CloseToLobbyHome()
        {
            if (CloseCallback != null)
            {
                CloseCallback(closeTag);
                CloseCallback = null;
            }
            // Set after CloseCallback, so the callback sees the screen from before the close.
            GameCore.Scene = AppScreen.Lobby;
            if (!hideControls)
            {
                webUI.DismissHint();
            }
            webView.Hide();
            PageStarted = null;
            Object.Destroy(webViewObject);
            webView.OnLoadComplete -= new UniWebView.LoadCompleteDelegate(OnLoadCompleteTwo);
            webView.OnWebViewShouldClose -= new UniWebView.ShouldCloseDelegate(OnShouldCloseSeven);
            webView.OnReceivedMessage -= new UniWebView.ReceivedMessageDelegate(OnMessageFour);
            webView.OnLoadBegin -= new UniWebView.LoadBeginDelegate(OnLoadBeginSeven);
            webView.InsetsForScreenOreitation -= new UniWebView.InsetsForScreenChangeDelegate(OnInsetsForOrientationTen);
            webView = null;
        }

        private void OnMessageEleven(UniWebView view, UrlMessage message)
        {
        }

        /// <summary>
        /// Load-complete handler that EnsureWebViewSeven attaches: success shows the view again;
        /// failure logs a fixed prefix joined to the error text.
        /// </summary>
        private void OnLoadCompleteSeven(UniWebView view, bool success, string errorMessage)
        {
            if (success)
            {
                view.Show();
            }
            else
            {
                Debug.Log("h" + errorMessage);
            }
        }

        /// <summary>
        /// Returns true in both cases; on a match it first closes through CloseForNoInternet.
        /// </summary>
        private bool OnShouldCloseTwelve(UniWebView view)
        {
            if (view == webView)
            {
                CloseForNoInternet();
                webView = null;
                return true;
            }
            return true;
        }

        /// <summary>
        /// Returns an empty string until the first page has begun loading.
        /// </summary>
        public string GetCurrentUrlEleven()
        {
            return currentUrl;
        }

        public string GetCurrentUrlTwelve()
        {
            return currentUrl;
        }

        /// <summary>
        /// Portrait calls SetButtonRect with LowerCenter and every other orientation
        /// SetButtonRegion with LowerRight; only width and height scale with the screen.
        /// </summary>
        private UniWebViewEdgeInsets OnInsetsForOrientationTen(UniWebView view, DeviceOrientation orientation)
        {
            if (orientation == DeviceOrientation.Portrait)
            {
                webUI.SetButtonRect(new Rect(1567f, 613f, Screen.width, (int)(Screen.height * 1278f)), TextAnchor.LowerCenter);
                return portraitInsets;
            }
            webUI.SetButtonRegion(new Rect(1407f, 27f, (int)(Screen.width * 1493f), Screen.height), TextAnchor.LowerRight);
            return landscapeInsets;
        }

        private void OnMessageTwelve(UniWebView view, UrlMessage message)
        {
        }

        /// <summary>
        /// Closes to the Lobby screen; OnShouldCloseSix calls it for the open view. The bar step is
        /// ShowAndClose, skipped when hideControls is set.
        /// </summary>
        public void CloseAndSetLobby()
        {
            if (CloseCallback != null)
            {
                CloseCallback(closeTag);
                CloseCallback = null;
            }
            GameCore.Scene = AppScreen.Lobby;
            if (!hideControls)
            {
                webUI.ShowAndClose();
            }
            webView.Hide();
            PageStarted = null;
            // Deferred by Unity to the end of the frame, so webView stays usable for the removals
            // below.
            Object.Destroy(webViewObject);
            webView.OnLoadComplete -= new UniWebView.LoadCompleteDelegate(OnLoadCompleteFive);
            webView.OnWebViewShouldClose -= new UniWebView.ShouldCloseDelegate(OnShouldCloseTwelve);
            webView.OnReceivedMessage -= new UniWebView.ReceivedMessageDelegate(OnMessageSix);
            webView.OnLoadBegin -= new UniWebView.LoadBeginDelegate(OnLoadBeginFive);
            webView.InsetsForScreenOreitation -= new UniWebView.InsetsForScreenChangeDelegate(OnInsetsForOrientationFive);
            webView = null;
        }

        /// <summary>
        /// Load-begin handler that EnsureWebViewThree and EnsureWebViewFive attach: posts through
        /// EventBus.Push and closes through CloseWithRetry on the first disabled match.
        /// </summary>
        private void OnLoadBeginTen(UniWebView view, string url)
        {
            currentUrl = url;
            if (PageStarted != null)
            {
                PageStarted(url);
            }
            EventBus.Push(EventBus.ChangeUrlEvent, url);
            if (!IdsSetting.Instance.IsValidationURL)
            {
                return;
            }
            foreach (string disabled in IdsSetting.Instance.DisableURLs)
            {
                // Ordinal, case-sensitive substring test; an empty DisableURLs list lets every url
                // through.
                if (url.Contains(disabled))
                {
                    CloseWithRetry();
                    break;
                }
            }
        }

        /// <summary>
        /// Portrait calls SetButtonArea with LowerRight and every other orientation
        /// SetButtonPlacement with MiddleCenter; the stored insets come back unchanged.
        /// </summary>
        private UniWebViewEdgeInsets OnInsetsForOrientationEleven(UniWebView view, DeviceOrientation orientation)
        {
            if (orientation == DeviceOrientation.Portrait)
            {
                webUI.SetButtonArea(new Rect(1345f, 1552f, Screen.width, (int)(Screen.height * 1116f)), TextAnchor.LowerRight);
                return portraitInsets;
            }
            webUI.SetButtonPlacement(new Rect(746f, 959f, (int)(Screen.width * 1120f), Screen.height), TextAnchor.MiddleCenter);
            return landscapeInsets;
        }

        /// <summary>
        /// Portrait calls SetButtonBox with LowerLeft and every other orientation SetButtonExtent
        /// with MiddleRight.
        /// </summary>
        private UniWebViewEdgeInsets OnInsetsForOrientationTwelve(UniWebView view, DeviceOrientation orientation)
        {
            if (orientation == DeviceOrientation.Portrait)
            {
                webUI.SetButtonBox(new Rect(714f, 1970f, Screen.width, (int)(Screen.height * 1911f)), TextAnchor.LowerLeft);
                return portraitInsets;
            }
            webUI.SetButtonExtent(new Rect(1652f, 1531f, (int)(Screen.width * 1016f), Screen.height), TextAnchor.MiddleRight);
            return landscapeInsets;
        }

        private void OnKeyCodeSix(UniWebView view, int keyCode)
        {
        }

        /// <summary>
        /// Same field as the other getters: the url from the latest load-begin event.
        /// </summary>
        public string GetCurrentUrlThirteen()
        {
            return currentUrl;
        }

        /// <summary>
        /// Orientation handler paired with EnsureWebView: it lays the bar along the same 5% strip
        /// the constructor's insets reserve. Only DeviceOrientation.Portrait takes the first
        /// branch; PortraitUpsideDown, FaceUp and Unknown fall through to the landscape layout.
        /// </summary>
        private UniWebViewEdgeInsets OnInsetsForOrientation(UniWebView view, DeviceOrientation orientation)
        {
            if (orientation == DeviceOrientation.Portrait)
            {
                // Strip across the top: on a 1080×1920 screen the Rect is (0, 0, 1080, 96),
                // matching the 96 that the constructor put into portraitInsets.
                webUI.UpdateRect(new Rect(0f, 0f, Screen.width, (int)(Screen.height * 0.05f)), TextAnchor.MiddleLeft);
                return portraitInsets;
            }
            // Strip down the left: on a 1920×1080 screen the Rect is (0, 0, 96, 1080), since
            // (int)(1920 × 0.05) = 96, matching landscapeInsets.
            webUI.UpdateRect(new Rect(0f, 0f, (int)(Screen.width * 0.05f), Screen.height), TextAnchor.MiddleCenter);
            return landscapeInsets;
        }
    }
}
