using UnityEngine;
using System.Collections;

public class GameCore : MonoBehaviour
{
	[SerializeField] private GameController gameController;

	private UserInfo _userInfo;

	private bool onInternetEnabled = false;

	private Vector2 screenResolution;

	private ScreenOrientation orientation;

	static private GameCore instance;

	private static AppScreen currentScene = AppScreen.Lobby;

	private ValidationController _validation = new ValidationController();
	private WebViewManager _webView = new WebViewManager();

	public static GameCore Instance
	{
		get
		{
			return instance;
		}
	}

	public static AppScreen Scene
	{
		get
		{
			return currentScene;
		}
		set
		{
			currentScene = value;
			// Every assignment dispatches the state-change event, even when the new value equals
			// the current one.
			EventBus.Dispatch(EventBus.GamestateChangeEvent, currentScene);
		}
	}

	public ScreenOrientation Orientation
	{
		get
		{
			return orientation;
		}
	}

	public WebViewManager WebView
	{
		get
		{
			return _webView;
		}
	}

	public UserInfo CurrentUser
	{
		get
		{
			// Loaded lazily on first read, so balance activation runs once per cached profile
			// rather than on every access.
			if (_userInfo == null)
			{
				_userInfo = UserInfoStore.ReadProfileDefaultFields();
				PaymentGate.ActivateBalance(_userInfo);
			}
			return _userInfo;
		}
	}

	IEnumerator Start()
	{
		// Waits until the end of the first frame before the singleton check, so the first instance
		// to get here claims it and any later copy destroys its own game object.
		yield return new WaitForEndOfFrame();
		if (instance == null)
		{
			EventBus.Watch(EventBus.LoadMainConfigEvent, new EventBus.EventCallback(OnLoadMainConfig));
			instance = this;
			UpdateOrientation();
			gameController.Initialization(orientation);
			DontDestroyOnLoad(this);

			// If the internet checker is not ready yet, service setup is deferred to its
			// initialization event; otherwise it runs at once.
			if (!InternetChecker.IsInitialized)
			{
				InternetChecker.Initialization += InitializeServices;
			}
			else
			{
				InitializeServices();
			}
		}
		else
		{
			Destroy(gameObject);
		}
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape only acts in the slots or lobby screens, and only when online with the game
			// view registered; it refocuses that view and returns to the lobby.
			if (Scene == AppScreen.Slots || Scene == AppScreen.Lobby)
			{
				if (InternetChecker.IsInternet() && WebView.IsViewRegisteredKey(GameCategories.GameCategory))
				{
					WebView.FocusView(GameCategories.GameCategory);
					Scene = AppScreen.Lobby;
				}
			}
		}
		// Resolution is compared every frame, so any resize or rotation recomputes orientation and
		// re-dispatches it.
		if (Screen.width != screenResolution.x || Screen.height != screenResolution.y)
		{
			UpdateOrientation();
		}
	}

	void UpdateOrientation()
	{
		// Width must strictly exceed height for landscape, so a square 1080x1080 screen counts as
		// portrait.
		orientation = Screen.width > Screen.height ? ScreenOrientation.Landscape : ScreenOrientation.Portrait;
		screenResolution = new Vector2(Screen.width, Screen.height);
		EventBus.Dispatch(EventBus.OrientationChangeEvent, orientation);
	}

	void InitializeServices()
	{
		Debug.LogError("[GameCore] Initialization");
		onInternetEnabled = true;
		AnalyticsReporter.EnsureInstallDate(null);
		_validation.LoadStateOnEnable();
		AndroidBridge.InitializeSystemBridge();
		NativeDataStore.FetchInstallReferrer();
		AnalyticsReporter.SubscribeDefaultConfig();
	}

	private void OnLoadMainConfig(object data = null)
	{
		// The web view opens only after validation has finished and reports user type 0.
		if (_validation.IsFinished && _validation.UserType == 0)
		{
			ShowWebView();
		}
	}

	private void ShowWebView()
	{
		StartCoroutine(ShowWebViewDelayed());
	}

	IEnumerator ShowWebViewDelayed()
	{
		yield return new WaitForSeconds(1f);
		// Pending text takes precedence and is cleared after opening, so it is shown only once.
		if (AppState.PendingText != string.Empty)
		{
			WebView.OpenTrayView(GameCategories.PushCategory, AppState.PendingText.Trim(), null, null, false);
			AppState.PendingText = string.Empty;
		}
		else
		{
			EventBus.Dispatch(EventBus.SuccessValidationEvent, null);
			// An empty register URL falls back to the redirect from the current config.
			string redirectUrl = GameCore.Instance.CurrentUser.RegisterURL == string.Empty ? AppState.CurrentConfig.redirect : GameCore.Instance.CurrentUser.RegisterURL;
			WebView.OpenTrayView(GameCategories.CasinoCategory, redirectUrl, new UniWebViewEdgeInsets(0, 0, 0, 0), new UniWebViewEdgeInsets(0, 0, 0, 0), true);
		}
	}

	private void OnApplicationQuit()
	{
		UserInfoStore.WriteProfileAllFields(CurrentUser);
		PlayerPrefs.Save();
	}

	private void OnApplicationPause(bool pauseStatus)
	{
		// Profile is saved only when the app goes into pause, not when it resumes.
		if (pauseStatus)
		{
			UserInfoStore.WriteProfileAllFields(CurrentUser);
			PlayerPrefs.Save();
		}
	}
}
