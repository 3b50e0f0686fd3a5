// Stand-in for the UniWebView plug-in (a native web view): nothing is rendered. Like the native
// view it raises its events on a later frame, never inside Load(); the host can make the page go
// to another address, ask to close, and print what is shown.
using System.Collections.Generic;
using UnityEngine;

public class UniWebView : MonoBehaviour
{
    public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);

    public delegate void LoadBeginDelegate(UniWebView webView, string loadingUrl);

    public delegate void ReceivedMessageDelegate(UniWebView webView, UrlMessage message);

    public delegate bool ShouldCloseDelegate(UniWebView webView);

    public delegate void ReceiveKeyCodeDelegate(UniWebView webView, int keyCode);

    public delegate UniWebViewEdgeInsets InsetsForScreenChangeDelegate(UniWebView webView, DeviceOrientation orientation);

    public event LoadCompleteDelegate OnLoadComplete;

    public event LoadBeginDelegate OnLoadBegin;

    public event ReceivedMessageDelegate OnReceivedMessage;

    public event ShouldCloseDelegate OnWebViewShouldClose;

    public event ReceiveKeyCodeDelegate OnReceivedKeyCode;

    public event InsetsForScreenChangeDelegate InsetsForScreenOreitation;

    public string url;

    /// <summary>Host-only: the views that are shown now.</summary>
    public static readonly List<UniWebView> Shown = new List<UniWebView>();

    /// <summary>Host-only: the insets last given for the screen.</summary>
    public UniWebViewEdgeInsets Insets { get; private set; }

    private string pendingBegin;
    private string pendingComplete;
    private int screen;

    /// <summary>The screen size as one number, to see when it changes.</summary>
    private static int ScreenKey { get { return Screen.width * 100000 + Screen.height; } }

    public void Load()
    {
        pendingBegin = url;
    }

    public void Show()
    {
        if (!Shown.Contains(this)) Shown.Add(this);
        AskInsets();
    }

    public void Hide()
    {
        Shown.Remove(this);
    }

    public void HideToolBar(bool animate)
    {
    }

    /// <summary>Host-only: the page itself goes to another address.</summary>
    public void GoTo(string address)
    {
        url = address;
        pendingBegin = address;
    }

    /// <summary>Host-only: the page asks to close; the answer of the handlers is returned.</summary>
    public bool RequestClose()
    {
        return OnWebViewShouldClose != null && OnWebViewShouldClose(this);
    }

    private void Update()
    {
        if (Shown.Contains(this) && screen != ScreenKey) AskInsets();
        if (pendingComplete != null)
        {
            pendingComplete = null;
            if (OnLoadComplete != null) OnLoadComplete(this, true, null);
        }
        else if (pendingBegin != null)
        {
            string begin = pendingBegin;
            pendingBegin = null;
            pendingComplete = begin;
            if (OnLoadBegin != null) OnLoadBegin(this, begin);
        }
    }

    private void OnDestroy()
    {
        Shown.Remove(this);
    }

    private void AskInsets()
    {
        screen = ScreenKey;
        DeviceOrientation orientation = Screen.height > Screen.width ? DeviceOrientation.Portrait : DeviceOrientation.LandScape;
        if (InsetsForScreenOreitation != null) Insets = InsetsForScreenOreitation(this, orientation);
    }
}
