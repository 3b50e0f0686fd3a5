/*
 * Keeps at most one SlotView.WebOverlayManager per string key and routes calls to it by that key.
 * Each Open method either returns the overlay already stored under the key or builds a new one,
 * subscribes RemoveView to its CloseCallback, shows the URL through one of the overlay's Show
 * methods, and stores it. The void methods look up a stored overlay and call one of its Close or
 * Return methods, logging an error and doing nothing when the key is absent. The bool queries all
 * report whether the key is currently stored. A key stays occupied from its Open call until the
 * overlay raises CloseCallback.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// A plain class rather than a MonoBehaviour, so whoever creates it owns the map and its lifetime.
/// </summary>
public class WebViewManager
{
  /// <summary>
  /// This map is the only state. Entries are deleted only by RemoveView, which is reached only
  /// through CloseCallback. The dictionary uses the default string comparer, so keys are
  /// case-sensitive and a null key throws ArgumentNullException from every method here.
  /// </summary>
  private Dictionary<string, SlotView.WebOverlayManager> views = new Dictionary<string, SlotView.WebOverlayManager>();
  /// <summary>
  /// Returns true from the moment an Open call stores the overlay until CloseCallback removes it.
  /// The other bool queries in this class run the same lookup and give the same answer.
  /// </summary>
  public bool HasView(string key)
  {
    return views.ContainsKey(key);
  }
  /// <summary>
  /// Calls CloseToLobby on the stored overlay; ReloadView makes the same call. An unknown key is
  /// logged and ignored, not thrown.
  /// </summary>
  public void RefreshView(string key)
  {
    if (!views.ContainsKey(key))
    {
      // The key is appended to a fixed prefix, so the log shows which key was missing.
      Debug.LogError("ToolBar" + key);
      return;
    }
    // Does not remove the entry itself; the key is freed only if the overlay then raises
    // CloseCallback.
    views[key].CloseToLobby();
  }
  /// <summary>
  /// CloseCallback handler. The string the overlay passes selects the entry to drop, so an unknown
  /// or already-removed key does nothing.
  /// </summary>
  private void RemoveView(string key)
  {
    if (views.ContainsKey(key))
    {
      views.Remove(key);
    }
  }
  /// <summary>
  /// The same lookup as HasView.
  /// </summary>
  public bool ContainsView(string key)
  {
    return views.ContainsKey(key);
  }
  /// <summary>
  /// If the key is taken, the stored overlay comes back untouched and url, insets and flag are
  /// ignored. For example, OpenTabView("k", "u1") then OpenModalView("k", "u2") returns the first
  /// overlay, and ShowPurchasePage is never called. Loading another page under a key needs the old
  /// overlay to raise CloseCallback first. Otherwise this builds the overlay with the key and shows
  /// the page through ShowClubPage.
  /// </summary>
  public SlotView.WebOverlayManager OpenTabView(string key, string url, UniWebViewEdgeInsets landscapeInsets = null, UniWebViewEdgeInsets portraitInsets = null, bool flag = false)
  {
    if (views.ContainsKey(key))
    {
      return views[key];
    }
    SlotView.WebOverlayManager view = new SlotView.WebOverlayManager(key);
    // Subscribed before the page is shown, so a close raised from that point on reaches
    // RemoveView.
    view.CloseCallback += RemoveView;
    // Null insets are passed through unchanged when the caller omits them.
    view.ShowClubPage(url, landscapeInsets, portraitInsets, flag);
    // Stored only after Show returns, so if Show throws, nothing is kept and the key stays free.
    // Add would throw on an existing key, but the check above rules that out here.
    views.Add(key, view);
    return view;
  }
  public void ShowView(string key)
  {
    if (!views.ContainsKey(key))
    {
      Debug.LogError("improper JSON formatting:" + key);
      return;
    }
    views[key].CloseToStore();
  }
  public bool IsViewRegistered(string key)
  {
    return views.ContainsKey(key);
  }
  /// <summary>
  /// Same flow as OpenTabView, but shows the page with ShowRegisterPage; OpenCardView makes the
  /// same call.
  /// </summary>
  public SlotView.WebOverlayManager OpenPanelView(string key, string url, UniWebViewEdgeInsets landscapeInsets = null, UniWebViewEdgeInsets portraitInsets = null, bool flag = false)
  {
    if (views.ContainsKey(key))
    {
      return views[key];
    }
    SlotView.WebOverlayManager view = new SlotView.WebOverlayManager(key);
    view.CloseCallback += RemoveView;
    view.ShowRegisterPage(url, landscapeInsets, portraitInsets, flag);
    views.Add(key, view);
    return view;
  }
  public bool HasRegisteredView(string key)
  {
    return views.ContainsKey(key);
  }
  public bool IsViewKnown(string key)
  {
    return views.ContainsKey(key);
  }
  /// <summary>
  /// Same flow, shown with ShowPageOrNewline.
  /// </summary>
  public SlotView.WebOverlayManager OpenPopupView(string key, string url, UniWebViewEdgeInsets landscapeInsets = null, UniWebViewEdgeInsets portraitInsets = null, bool flag = false)
  {
    if (views.ContainsKey(key))
    {
      return views[key];
    }
    SlotView.WebOverlayManager view = new SlotView.WebOverlayManager(key);
    view.CloseCallback += RemoveView;
    view.ShowPageOrNewline(url, landscapeInsets, portraitInsets, flag);
    views.Add(key, view);
    return view;
  }
  /// <summary>
  /// Same flow, shown with ShowPageOrStoppage; OpenGroupView and OpenTrayView make the same call.
  /// </summary>
  public SlotView.WebOverlayManager OpenOverlayView(string key, string url, UniWebViewEdgeInsets landscapeInsets = null, UniWebViewEdgeInsets portraitInsets = null, bool flag = false)
  {
    if (views.ContainsKey(key))
    {
      return views[key];
    }
    SlotView.WebOverlayManager view = new SlotView.WebOverlayManager(key);
    view.CloseCallback += RemoveView;
    view.ShowPageOrStoppage(url, landscapeInsets, portraitInsets, flag);
    views.Add(key, view);
    return view;
  }
  public bool HasViewKey(string key)
  {
    return views.ContainsKey(key);
  }
  /// <summary>
  /// Same flow, shown with ShowPurchasePage; OpenBoardView makes the same call.
  /// </summary>
  public SlotView.WebOverlayManager OpenModalView(string key, string url, UniWebViewEdgeInsets landscapeInsets = null, UniWebViewEdgeInsets portraitInsets = null, bool flag = false)
  {
    if (views.ContainsKey(key))
    {
      return views[key];
    }
    SlotView.WebOverlayManager view = new SlotView.WebOverlayManager(key);
    view.CloseCallback += RemoveView;
    view.ShowPurchasePage(url, landscapeInsets, portraitInsets, flag);
    views.Add(key, view);
    return view;
  }
  /// <summary>
  /// Same flow, shown with ShowPageOrGetIds; OpenFrameView and OpenMenuView make the same call.
  /// </summary>
  public SlotView.WebOverlayManager OpenBannerView(string key, string url, UniWebViewEdgeInsets landscapeInsets = null, UniWebViewEdgeInsets portraitInsets = null, bool flag = false)
  {
    if (views.ContainsKey(key))
    {
      return views[key];
    }
    SlotView.WebOverlayManager view = new SlotView.WebOverlayManager(key);
    view.CloseCallback += RemoveView;
    view.ShowPageOrGetIds(url, landscapeInsets, portraitInsets, flag);
    views.Add(key, view);
    return view;
  }
  /// <summary>
  /// Calls ReturnToLobby on the stored overlay; DestroyView and ExitView do the same. A missing key
  /// only logs.
  /// </summary>
  public void StopView(string key)
  {
    if (!views.ContainsKey(key))
    {
      Debug.LogError("CountLoginDemo" + key);
      return;
    }
    views[key].ReturnToLobby();
  }
  public bool ViewExists(string key)
  {
    return views.ContainsKey(key);
  }
  /// <summary>
  /// Same flow, shown with ShowPageCustom; OpenDialogView and OpenStripView make the same call.
  /// </summary>
  public SlotView.WebOverlayManager OpenSheetView(string key, string url, UniWebViewEdgeInsets landscapeInsets = null, UniWebViewEdgeInsets portraitInsets = null, bool flag = false)
  {
    if (views.ContainsKey(key))
    {
      return views[key];
    }
    SlotView.WebOverlayManager view = new SlotView.WebOverlayManager(key);
    view.CloseCallback += RemoveView;
    view.ShowPageCustom(url, landscapeInsets, portraitInsets, flag);
    views.Add(key, view);
    return view;
  }
  /// <summary>
  /// Calls CloseForNoInternet. This differs from ResumeView's CloseOnNoNetwork and UnloadView's
  /// CloseWithOfflineFlag.
  /// </summary>
  public void HideView(string key)
  {
    if (!views.ContainsKey(key))
    {
      Debug.LogError("androidNotificationId" + key);
      return;
    }
    views[key].CloseForNoInternet();
  }
  public SlotView.WebOverlayManager OpenDialogView(string key, string url, UniWebViewEdgeInsets landscapeInsets = null, UniWebViewEdgeInsets portraitInsets = null, bool flag = false)
  {
    if (views.ContainsKey(key))
    {
      return views[key];
    }
    SlotView.WebOverlayManager view = new SlotView.WebOverlayManager(key);
    view.CloseCallback += RemoveView;
    view.ShowPageCustom(url, landscapeInsets, portraitInsets, flag);
    views.Add(key, view);
    return view;
  }
  public bool IsViewPresent(string key)
  {
    return views.ContainsKey(key);
  }
  public bool HasLoadedView(string key)
  {
    return views.ContainsKey(key);
  }
  /// <summary>
  /// Same flow and Show call as OpenTabView. Because both share the one key space, whichever runs
  /// first for a key decides the page.
  /// </summary>
  public SlotView.WebOverlayManager OpenWindowView(string key, string url, UniWebViewEdgeInsets landscapeInsets = null, UniWebViewEdgeInsets portraitInsets = null, bool flag = false)
  {
    if (views.ContainsKey(key))
    {
      return views[key];
    }
    SlotView.WebOverlayManager view = new SlotView.WebOverlayManager(key);
    view.CloseCallback += RemoveView;
    view.ShowClubPage(url, landscapeInsets, portraitInsets, flag);
    views.Add(key, view);
    return view;
  }
  /// <summary>
  /// Calls CloseToLobby, as RefreshView does.
  /// </summary>
  public void ReloadView(string key)
  {
    if (!views.ContainsKey(key))
    {
      Debug.LogError("true" + key);
      return;
    }
    views[key].CloseToLobby();
  }
  public SlotView.WebOverlayManager OpenFrameView(string key, string url, UniWebViewEdgeInsets landscapeInsets = null, UniWebViewEdgeInsets portraitInsets = null, bool flag = false)
  {
    if (views.ContainsKey(key))
    {
      return views[key];
    }
    SlotView.WebOverlayManager view = new SlotView.WebOverlayManager(key);
    view.CloseCallback += RemoveView;
    view.ShowPageOrGetIds(url, landscapeInsets, portraitInsets, flag);
    views.Add(key, view);
    return view;
  }
  public bool IsViewTracked(string key)
  {
    return views.ContainsKey(key);
  }
  public SlotView.WebOverlayManager OpenCardView(string key, string url, UniWebViewEdgeInsets landscapeInsets = null, UniWebViewEdgeInsets portraitInsets = null, bool flag = false)
  {
    if (views.ContainsKey(key))
    {
      return views[key];
    }
    SlotView.WebOverlayManager view = new SlotView.WebOverlayManager(key);
    view.CloseCallback += RemoveView;
    view.ShowRegisterPage(url, landscapeInsets, portraitInsets, flag);
    views.Add(key, view);
    return view;
  }
  /// <summary>
  /// Calls CloseForLobby, which differs from the CloseToLobby call in RefreshView and ReloadView.
  /// </summary>
  public void PauseView(string key)
  {
    if (!views.ContainsKey(key))
    {
      Debug.LogError("null" + key);
      return;
    }
    views[key].CloseForLobby();
  }
  /// <summary>
  /// Same flow, shown with ShowPageOrNotification.
  /// </summary>
  public SlotView.WebOverlayManager OpenToastView(string key, string url, UniWebViewEdgeInsets landscapeInsets = null, UniWebViewEdgeInsets portraitInsets = null, bool flag = false)
  {
    if (views.ContainsKey(key))
    {
      return views[key];
    }
    SlotView.WebOverlayManager view = new SlotView.WebOverlayManager(key);
    view.CloseCallback += RemoveView;
    view.ShowPageOrNotification(url, landscapeInsets, portraitInsets, flag);
    views.Add(key, view);
    return view;
  }
  public bool HasTrackedView(string key)
  {
    return views.ContainsKey(key);
  }
  public bool CanFindView(string key)
  {
    return views.ContainsKey(key);
  }
  /// <summary>
  /// Same flow, shown with ShowPageOrTab; OpenTileView makes the same call.
  /// </summary>
  public SlotView.WebOverlayManager OpenDrawerView(string key, string url, UniWebViewEdgeInsets landscapeInsets = null, UniWebViewEdgeInsets portraitInsets = null, bool flag = false)
  {
    if (views.ContainsKey(key))
    {
      return views[key];
    }
    SlotView.WebOverlayManager view = new SlotView.WebOverlayManager(key);
    view.CloseCallback += RemoveView;
    view.ShowPageOrTab(url, landscapeInsets, portraitInsets, flag);
    views.Add(key, view);
    return view;
  }
  /// <summary>
  /// Calls ReturnToLobby, as StopView and ExitView do. Despite the method name, the entry stays in
  /// the map until CloseCallback fires.
  /// </summary>
  public void DestroyView(string key)
  {
    if (!views.ContainsKey(key))
    {
      Debug.LogError("strobotnik.com" + key);
      return;
    }
    views[key].ReturnToLobby();
  }
  public bool HasViewEntry(string key)
  {
    return views.ContainsKey(key);
  }
  public bool IsViewKeyed(string key)
  {
    return views.ContainsKey(key);
  }
  /// <summary>
  /// Same flow, shown with ShowCoinsPage; OpenPromptView makes the same call.
  /// </summary>
  public SlotView.WebOverlayManager OpenPageView(string key, string url, UniWebViewEdgeInsets landscapeInsets = null, UniWebViewEdgeInsets portraitInsets = null, bool flag = false)
  {
    if (views.ContainsKey(key))
    {
      return views[key];
    }
    SlotView.WebOverlayManager view = new SlotView.WebOverlayManager(key);
    view.CloseCallback += RemoveView;
    view.ShowCoinsPage(url, landscapeInsets, portraitInsets, flag);
    views.Add(key, view);
    return view;
  }
  public bool IsViewAvailable(string key)
  {
    return views.ContainsKey(key);
  }
  /// <summary>
  /// Same flow, shown with ShowPageOrSpace; OpenNoticeView makes the same call.
  /// </summary>
  public SlotView.WebOverlayManager OpenLayerView(string key, string url, UniWebViewEdgeInsets landscapeInsets = null, UniWebViewEdgeInsets portraitInsets = null, bool flag = false)
  {
    if (views.ContainsKey(key))
    {
      return views[key];
    }
    SlotView.WebOverlayManager view = new SlotView.WebOverlayManager(key);
    view.CloseCallback += RemoveView;
    view.ShowPageOrSpace(url, landscapeInsets, portraitInsets, flag);
    views.Add(key, view);
    return view;
  }
  public SlotView.WebOverlayManager OpenGroupView(string key, string url, UniWebViewEdgeInsets landscapeInsets = null, UniWebViewEdgeInsets portraitInsets = null, bool flag = false)
  {
    if (views.ContainsKey(key))
    {
      return views[key];
    }
    SlotView.WebOverlayManager view = new SlotView.WebOverlayManager(key);
    view.CloseCallback += RemoveView;
    view.ShowPageOrStoppage(url, landscapeInsets, portraitInsets, flag);
    views.Add(key, view);
    return view;
  }
  /// <summary>
  /// Calls CloseOnNoNetwork on the stored overlay. A missing key only logs.
  /// </summary>
  public void ResumeView(string key)
  {
    if (!views.ContainsKey(key))
    {
      Debug.LogError("reportError" + key);
      return;
    }
    views[key].CloseOnNoNetwork();
  }
  public SlotView.WebOverlayManager OpenStripView(string key, string url, UniWebViewEdgeInsets landscapeInsets = null, UniWebViewEdgeInsets portraitInsets = null, bool flag = false)
  {
    if (views.ContainsKey(key))
    {
      return views[key];
    }
    SlotView.WebOverlayManager view = new SlotView.WebOverlayManager(key);
    view.CloseCallback += RemoveView;
    view.ShowPageCustom(url, landscapeInsets, portraitInsets, flag);
    views.Add(key, view);
    return view;
  }
  public SlotView.WebOverlayManager OpenTileView(string key, string url, UniWebViewEdgeInsets landscapeInsets = null, UniWebViewEdgeInsets portraitInsets = null, bool flag = false)
  {
    if (views.ContainsKey(key))
    {
      return views[key];
    }
    SlotView.WebOverlayManager view = new SlotView.WebOverlayManager(key);
    view.CloseCallback += RemoveView;
    view.ShowPageOrTab(url, landscapeInsets, portraitInsets, flag);
    views.Add(key, view);
    return view;
  }
  public SlotView.WebOverlayManager OpenBoardView(string key, string url, UniWebViewEdgeInsets landscapeInsets = null, UniWebViewEdgeInsets portraitInsets = null, bool flag = false)
  {
    if (views.ContainsKey(key))
    {
      return views[key];
    }
    SlotView.WebOverlayManager view = new SlotView.WebOverlayManager(key);
    view.CloseCallback += RemoveView;
    view.ShowPurchasePage(url, landscapeInsets, portraitInsets, flag);
    views.Add(key, view);
    return view;
  }
  public SlotView.WebOverlayManager OpenMenuView(string key, string url, UniWebViewEdgeInsets landscapeInsets = null, UniWebViewEdgeInsets portraitInsets = null, bool flag = false)
  {
    if (views.ContainsKey(key))
    {
      return views[key];
    }
    SlotView.WebOverlayManager view = new SlotView.WebOverlayManager(key);
    view.CloseCallback += RemoveView;
    view.ShowPageOrGetIds(url, landscapeInsets, portraitInsets, flag);
    views.Add(key, view);
    return view;
  }
  /// <summary>
  /// Calls CloseToMenu. A missing key is logged with this class's name and the key.
  /// </summary>
  public void FocusView(string key)
  {
    if (!views.ContainsKey(key))
    {
      Debug.LogError("[WebViewManager] Manager not contain key :" + key);
      return;
    }
    views[key].CloseToMenu();
  }
  public bool HasViewInstance(string key)
  {
    return views.ContainsKey(key);
  }
  public SlotView.WebOverlayManager OpenPromptView(string key, string url, UniWebViewEdgeInsets landscapeInsets = null, UniWebViewEdgeInsets portraitInsets = null, bool flag = false)
  {
    if (views.ContainsKey(key))
    {
      return views[key];
    }
    SlotView.WebOverlayManager view = new SlotView.WebOverlayManager(key);
    view.CloseCallback += RemoveView;
    view.ShowCoinsPage(url, landscapeInsets, portraitInsets, flag);
    views.Add(key, view);
    return view;
  }
  /// <summary>
  /// Calls CloseWithAlert. The key is concatenated after the message rather than formatted into it.
  /// </summary>
  public void CloseView(string key)
  {
    if (!views.ContainsKey(key))
    {
      Debug.LogError("\"{0}\":" + key);
      return;
    }
    views[key].CloseWithAlert();
  }
  public bool IsViewCached(string key)
  {
    return views.ContainsKey(key);
  }
  /// <summary>
  /// Calls CloseAndReset on the stored overlay. A missing key only logs.
  /// </summary>
  public void EnableView(string key)
  {
    if (!views.ContainsKey(key))
    {
      Debug.LogError("\"{0}\"" + key);
      return;
    }
    views[key].CloseAndReset();
  }
  public bool ContainsViewName(string key)
  {
    return views.ContainsKey(key);
  }
  public bool HasCachedView(string key)
  {
    return views.ContainsKey(key);
  }
  public SlotView.WebOverlayManager OpenNoticeView(string key, string url, UniWebViewEdgeInsets landscapeInsets = null, UniWebViewEdgeInsets portraitInsets = null, bool flag = false)
  {
    if (views.ContainsKey(key))
    {
      return views[key];
    }
    SlotView.WebOverlayManager view = new SlotView.WebOverlayManager(key);
    view.CloseCallback += RemoveView;
    view.ShowPageOrSpace(url, landscapeInsets, portraitInsets, flag);
    views.Add(key, view);
    return view;
  }
  /// <summary>
  /// Calls CloseWithError on the stored overlay. A missing key only logs.
  /// </summary>
  public void DisableView(string key)
  {
    if (!views.ContainsKey(key))
    {
      Debug.LogError("[ReferrerUtils] Initialization" + key);
      return;
    }
    views[key].CloseWithError();
  }
  public bool IsManaged(string key)
  {
    return views.ContainsKey(key);
  }
  public bool HasManagedView(string key)
  {
    return views.ContainsKey(key);
  }
  /// <summary>
  /// Calls ReturnToLobby, as StopView and DestroyView do.
  /// </summary>
  public void ExitView(string key)
  {
    if (!views.ContainsKey(key))
    {
      Debug.LogError("file:///android_asset/stoppage.html" + key);
      return;
    }
    views[key].ReturnToLobby();
  }
  /// <summary>
  /// Same flow, shown with ShowPageOrF.
  /// </summary>
  public SlotView.WebOverlayManager OpenHintView(string key, string url, UniWebViewEdgeInsets landscapeInsets = null, UniWebViewEdgeInsets portraitInsets = null, bool flag = false)
  {
    if (views.ContainsKey(key))
    {
      return views[key];
    }
    SlotView.WebOverlayManager view = new SlotView.WebOverlayManager(key);
    view.CloseCallback += RemoveView;
    view.ShowPageOrF(url, landscapeInsets, portraitInsets, flag);
    views.Add(key, view);
    return view;
  }
  /// <summary>
  /// Calls CloseWithOfflineFlag on the stored overlay. A missing key only logs.
  /// </summary>
  public void UnloadView(string key)
  {
    if (!views.ContainsKey(key))
    {
      Debug.LogError("fail bay" + key);
      return;
    }
    views[key].CloseWithOfflineFlag();
  }
  public bool HasViewForKey(string key)
  {
    return views.ContainsKey(key);
  }
  public bool HasOpenView(string key)
  {
    return views.ContainsKey(key);
  }
  public bool IsViewRegisteredKey(string key)
  {
    return views.ContainsKey(key);
  }
  /// <summary>
  /// Same flow and Show call as OpenOverlayView and OpenGroupView.
  /// </summary>
  public SlotView.WebOverlayManager OpenTrayView(string key, string url, UniWebViewEdgeInsets landscapeInsets = null, UniWebViewEdgeInsets portraitInsets = null, bool flag = false)
  {
    if (views.ContainsKey(key))
    {
      return views[key];
    }
    SlotView.WebOverlayManager view = new SlotView.WebOverlayManager(key);
    view.CloseCallback += RemoveView;
    view.ShowPageOrStoppage(url, landscapeInsets, portraitInsets, flag);
    views.Add(key, view);
    return view;
  }
  public bool HasNamedView(string key)
  {
    return views.ContainsKey(key);
  }
  public bool HasViewForName(string key)
  {
    return views.ContainsKey(key);
  }
  /// <summary>
  /// Same flow, shown with ShowPageOrContents.
  /// </summary>
  public SlotView.WebOverlayManager OpenPaneView(string key, string url, UniWebViewEdgeInsets landscapeInsets = null, UniWebViewEdgeInsets portraitInsets = null, bool flag = false)
  {
    if (views.ContainsKey(key))
    {
      return views[key];
    }
    SlotView.WebOverlayManager view = new SlotView.WebOverlayManager(key);
    view.CloseCallback += RemoveView;
    view.ShowPageOrContents(url, landscapeInsets, portraitInsets, flag);
    views.Add(key, view);
    return view;
  }
  public bool IsViewStored(string key)
  {
    return views.ContainsKey(key);
  }
  /// <summary>
  /// The last of the key queries; like the rest, it is true only between a successful Open and the
  /// matching CloseCallback.
  /// </summary>
  public bool HasStoredView(string key)
  {
    return views.ContainsKey(key);
  }
}
