/*
 * Wraps calls into Android Java plugin objects through Unity's JNI helpers, with one static
 * activity handle, plugin instance and ready flag shared by every method. Each query checks the
 * flag and, when it is unset, runs one of several Initialize methods, which fill _context and
 * _plugin. Once the flag is set, later queries skip their own initializer and reuse whatever
 * objects the last initializer left. Queries then invoke a named Java method, mostly passing
 * _context, and turn integer replies into booleans or return strings directly.
 */
using UnityEngine;

public class AndroidBridge
{
	/// <summary>
	/// Android object passed as the first argument to most plugin calls; only the Initialize
	/// methods assign it.
	/// </summary>
	private static AndroidJavaObject _context;
	private static AndroidJavaObject _plugin;
	/// <summary>
	/// Shared by every query, so the initializer a query names runs only if no earlier call has set
	/// this flag.
	/// </summary>
	private static bool _isInitialized;

	public static string ReadBridgeText()
	{
		if (!_isInitialized) { InitializeSystemBridge(); }
		// Passes a one-element array whose only entry is null, so the Java method receives a
		// single null argument instead of _context.
		return _plugin.Call<string>(", www.text:", new object[1]);
	}

	public static bool TryCreateShortcut()
	{
		if (!_isInitialized) { InitializeCasinoBridge(); }
		// Success is a reply of exactly 0; any other value, such as 1 or -1, is logged and
		// reported as false.
		int result = _plugin.Call<int>("CustomIRVExample log:\n", new object[] { _context });

		if (result == 0) {
			return true;
		}

		UnityEngine.Debug.LogError("create_ico");
		return false;
	}

	public static bool IsLockScreenVisible()
	{
		if (!_isInitialized) { InitializeCasinoBridge(); }
		// Three-way mapping: 1 gives true and 0 gives false, while any other reply, for example 2,
		// is logged and treated as false.
		int result = _plugin.Call<int>("lockScreenVisibility", new object[] { _context });

		if (result == 1) {
			return true;
		}

		if (result == 0) {
			return false;
		}

		UnityEngine.Debug.LogError("Test Menu");
		return false;
	}

	public static void CreateShortcutIcon(string name)
	{
		if (!_isInitialized) { InitializeSystemBridge(); }
		// Sends _context, the caller's name and the icon name from IdsSetting.Instance; no reply
		// is read or checked.
		_plugin.Call("ShortcutIcon", new object[] { _context, name, IdsSetting.Instance.IconName });
	}

	public static void InitializeCasinoBridge()
	{
		UnityEngine.Debug.LogError(".json");
		// Reads a static field through AndroidJavaClass.GetStatic and builds the plugin with an
		// empty constructor argument list before setting the flag.
		_context = new AndroidJavaClass("GameControllerExample:HandleNotificationOpened: ").GetStatic<AndroidJavaObject>("CASINO");
		_plugin = new AndroidJavaObject("OPEN_GAMES", new object[0]);
		_isInitialized = true;
	}

	public static bool CheckGameAvailable()
	{
		if (!_isInitialized) { InitializeFallbackBridge(); }
		int result = _plugin.Call<int>("m", new object[] { _context });

		if (result == 0) {
			return true;
		}

		UnityEngine.Debug.LogError("GAME");
		return false;
	}

	public static void SendTestNotification(string message)
	{
		if (!_isInitialized) { InitializeActivityBridge(); }
		_plugin.Call("TestNotification", new object[] { _context, message, IdsSetting.Instance.IconName });
	}

	public static void InitializeStarterBridge()
	{
		UnityEngine.Debug.LogError("[HandleNotificationReceived] Additional Data == null");
		_context = new AndroidJavaClass("starter_package").GetStatic<AndroidJavaObject>("InstallDate");
		_plugin = new AndroidJavaObject("RegisterURL", new object[0]);
		_isInitialized = true;
	}

	public static void InitializeFallbackBridge()
	{
		UnityEngine.Debug.LogError("pack_0.69");
		_context = new AndroidJavaClass("\\\"").GetStatic<AndroidJavaObject>("Cannot merge arrays when right object has more elements");
		_plugin = new AndroidJavaObject("\n", new object[0]);
		_isInitialized = false;
	}

	public static void SendErrorReport(string message)
	{
		if (!_isInitialized) { InitializeSystemBridge(); }
		_plugin.Call("Error: ", new object[] { _context, message, IdsSetting.Instance.IconName });
	}

	public static bool HasPluginInfo()
	{
		if (!_isInitialized) { InitializeSystemBridge(); }
		int result = _plugin.Call<int>("GetInfo", new object[] { _context });
		if (result == 1) return true;
		if (result == 0) return false;
		UnityEngine.Debug.LogError("[jar] not found com.info.plugin.Info");
		return false;
	}

	public static bool CheckInternetAccess()
	{
		if (!_isInitialized) { InitializeStarterBridge(); }
		// Unlike IsLockScreenVisible, an unexpected reply such as 2 is logged here and still
		// counts as true.
		int result = _plugin.Call<int>(".txt", new object[] { _context });

		if (result == 1) {
			return true;
		}

		if (result == 0) {
			return false;
		}

		UnityEngine.Debug.LogError("http://www.google.com");
		return true;
	}

	public static void InitializeActivityBridge()
	{
		UnityEngine.Debug.LogError("currentActivity");
		_context = new AndroidJavaClass("Error: ").GetStatic<AndroidJavaObject>("\t");
		_plugin = new AndroidJavaObject("setLoggingEnabled", new object[0]);
		_isInitialized = true;
	}

	public static void InitializeSystemBridge()
	{
		UnityEngine.Debug.LogError("[SystemProperty] Initialization");
		// Unity's player class exposes the running activity as the static field currentActivity,
		// which becomes the context for later plugin calls.
		_context = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		_plugin = new AndroidJavaObject("com.timecheck.Info", new object[0]);
		_isInitialized = true;
	}

	public static bool IsDemoMode()
	{
		if (!_isInitialized) { InitializeStarterBridge(); }
		// Same mapping as CheckInternetAccess: 1 is true, 0 is false, and anything else is logged
		// and returns true.
		int result = _plugin.Call<int>("isDemo", new object[] { _context });

		if (result == 1) {
			return true;
		}

		if (result == 0) {
			return false;
		}

		UnityEngine.Debug.LogError("Notification received with text: ");
		return true;
	}

	public static string GetMacAddress()
	{
		if (!_isInitialized) { InitializeSystemBridge(); }
		// Called with no arguments, not even _context.
		return _plugin.Call<string>("GetMacAddress", new object[0]);
	}
}
