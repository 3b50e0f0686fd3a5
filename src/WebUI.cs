/*
 * Creates and drives a single immediate-mode GUI button labelled "<" that runs a stored callback
 * when pressed. A static factory instantiates a prefab from Resources and returns its WebUI
 * component. The caller then sets the button's rectangle and alignment, binds a callback and turns
 * drawing on. OnGUI reads the shared fields rect, guiStyle, isShow and clickView on each GUI
 * event, so those calls may come in any order, but nothing is drawn until a show call sets isShow.
 * Hide and the Dismiss calls also destroy the GameObject, while the other Hide calls only stop
 * drawing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Most public methods share one of a few bodies: set isShow, clear isShow, clear isShow and
/// destroy, store a rect and alignment, or store a callback with white text. Any two methods of the
/// same kind have the same effect.
/// </summary>
public class WebUI : MonoBehaviour
{

    /// <summary>
    /// Loads the web view button prefab.
    /// </summary>
    public static WebUI CreateUI()
    {
        // Resources.Load returns null when no prefab exists at that path, and Instantiate then
        // throws. If the prefab has no WebUI component, this method returns null instead.
        GameObject webUIP = Instantiate(Resources.Load<GameObject>(ResourcePaths.PrefabsFolder + ResourcePaths.WebViewPrefKey));
        return  webUIP.GetComponent<WebUI>();
    }

    /// <summary>
    /// Each factory below differs only in the literal prefix placed before
    /// ResourcePaths.WebViewPrefKey to form the Resources path, and each call makes a new, separate
    /// instance.
    /// </summary>
    public static WebUI CreateMacAddressButton()
    {
        GameObject webUIP = Instantiate(Resources.Load<GameObject>("GetMacAddress" + ResourcePaths.WebViewPrefKey));
        return  webUIP.GetComponent<WebUI>();
    }

    public static WebUI CreateAndroidNotificationButton()
    {
        GameObject webUIP = Instantiate(Resources.Load<GameObject>("androidNotificationId" + ResourcePaths.WebViewPrefKey));
        return  webUIP.GetComponent<WebUI>();
    }

    public static WebUI CreateNotificationButton()
    {
        GameObject webUIP = Instantiate(Resources.Load<GameObject>("[HandleNotificationReceived] Additional Data == null" + ResourcePaths.WebViewPrefKey));
        return  webUIP.GetComponent<WebUI>();
    }

    public static WebUI CreateActionButtons()
    {
        GameObject webUIP = Instantiate(Resources.Load<GameObject>("actionButtons" + ResourcePaths.WebViewPrefKey));
        return  webUIP.GetComponent<WebUI>();
    }

    public static WebUI CreateGameButton()
    {
        GameObject webUIP = Instantiate(Resources.Load<GameObject>("GAME" + ResourcePaths.WebViewPrefKey));
        return  webUIP.GetComponent<WebUI>();
    }

    public static WebUI CreateCurrentActivityButton()
    {
        GameObject webUIP = Instantiate(Resources.Load<GameObject>("currentActivity" + ResourcePaths.WebViewPrefKey));
        return  webUIP.GetComponent<WebUI>();
    }

    public static WebUI CreateNullButton()
    {
        GameObject webUIP = Instantiate(Resources.Load<GameObject>("null" + ResourcePaths.WebViewPrefKey));
        return  webUIP.GetComponent<WebUI>();
    }

    public static WebUI CreateEnableSound()
    {
        GameObject webUIP = Instantiate(Resources.Load<GameObject>("enableSound" + ResourcePaths.WebViewPrefKey));
        return  webUIP.GetComponent<WebUI>();
    }

    public static WebUI CreateInstallButton()
    {
        GameObject webUIP = Instantiate(Resources.Load<GameObject>("install" + ResourcePaths.WebViewPrefKey));
        return  webUIP.GetComponent<WebUI>();
    }

    public static WebUI CreateShortcutIcon()
    {
        GameObject webUIP = Instantiate(Resources.Load<GameObject>("ShortcutIcon" + ResourcePaths.WebViewPrefKey));
        return  webUIP.GetComponent<WebUI>();
    }

    public static WebUI CreateTabButton()
    {
        GameObject webUIP = Instantiate(Resources.Load<GameObject>("\t" + ResourcePaths.WebViewPrefKey));
        return  webUIP.GetComponent<WebUI>();
    }

    public static WebUI CreateSmallIconButton()
    {
        GameObject webUIP = Instantiate(Resources.Load<GameObject>("smallIcon" + ResourcePaths.WebViewPrefKey));
        return  webUIP.GetComponent<WebUI>();
    }

    public static WebUI CreateAppFocusButton()
    {
        GameObject webUIP = Instantiate(Resources.Load<GameObject>("isAppInFocus" + ResourcePaths.WebViewPrefKey));
        return  webUIP.GetComponent<WebUI>();
    }

    public static WebUI CreateStarterPackageButton()
    {
        GameObject webUIP = Instantiate(Resources.Load<GameObject>("starter_package" + ResourcePaths.WebViewPrefKey));
        return  webUIP.GetComponent<WebUI>();
    }

    public static WebUI CreateCustomUrlButton()
    {
        GameObject webUIP = Instantiate(Resources.Load<GameObject>("Custom Method URL: " + ResourcePaths.WebViewPrefKey));
        return  webUIP.GetComponent<WebUI>();
    }
    
    public static WebUI  CreateAddButton()
    {
        GameObject webUIP = Instantiate(Resources.Load<GameObject>("add" + ResourcePaths.WebViewPrefKey));
        return  webUIP.GetComponent<WebUI>();
    }

    public static WebUI CreateAdditionalData()
    {
        GameObject webUIP = Instantiate(Resources.Load<GameObject>("additionalData" + ResourcePaths.WebViewPrefKey));
        return  webUIP.GetComponent<WebUI>();
    }

    public static WebUI CreatePercentButton()
    {
        GameObject webUIP = Instantiate(Resources.Load<GameObject>("%" + ResourcePaths.WebViewPrefKey));
        return  webUIP.GetComponent<WebUI>();
    }

    public static WebUI CreateNewlineButton()
    {
        GameObject webUIP = Instantiate(Resources.Load<GameObject>("\n" + ResourcePaths.WebViewPrefKey));
        return  webUIP.GetComponent<WebUI>();
    }

    /// <summary>
    /// Each instance gets its own style. Init or a Bind method sets its normal text colour to
    /// white, and the SetButton methods set its alignment, so any Inspector values for those two
    /// settings are overwritten.
    /// </summary>
    [SerializeField]
    private GUIStyle guiStyle = new GUIStyle();
    
    /// <summary>
    /// Invoked from OnGUI when the button is pressed. It is public, so it can also be replaced
    /// directly, and null means a press does nothing.
    /// </summary>
    public Action clickView;

    /// <summary>
    /// Screen-space GUI rectangle in pixels, measured from the top-left corner. Until a SetButton
    /// method or UpdateRect runs, it is all zeros, so the button has no area.
    /// </summary>
    private Rect rect;

    /// <summary>
    /// Gates drawing in OnGUI. It starts false, so a freshly created instance is invisible until a
    /// show method runs.
    /// </summary>
    private Boolean isShow;



    public void Show()
    {
        isShow = true;
    }

    /// <summary>
    /// Destroy is deferred to the end of the frame, so this instance still exists for the rest of
    /// the current frame. After that, the reference returned by the factory points to a destroyed
    /// object.
    /// </summary>
    public void Hide()
    {
        isShow = false;
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Unity can call OnGUI several times per frame, once per GUI event. GUI.Button draws during
    /// repaint and returns true only on the event where a click completes inside rect.
    /// </summary>
    void OnGUI()
    {
        if (isShow)
        {
            if (GUI.Button(rect, "<", guiStyle))
            {
                // The null check lets a button be shown before any callback is bound.
                if (clickView != null)
                {
                    clickView();
                }
            }
        }
    }

    /// <summary>
    /// Identical to Hide: it stops drawing and destroys the GameObject, after which calls through
    /// the old reference reach a destroyed object.
    /// </summary>
    public void DismissButton()
    {
        isShow = false;
        Destroy(this.gameObject);
    }

    /// <summary>
    /// This method and the other Show methods that do not also call Destroy are interchangeable.
    /// Each only sets isShow, and none checks whether rect or the callback has been set.
    /// </summary>
    public void EnableButton()
    {
        isShow = true;
    }

    public void DismissPanel()
    {
        isShow = false;
        Destroy(this.gameObject);
    }

    public void ShowView()
    {
        isShow = true;
    }

    public void ShowLabel()
    {
        isShow = true;
    }

    public void DismissIcon()
    {
        isShow = false;
        Destroy(this.gameObject);
    }

    public void ShowIcon()
    {
        isShow = true;
    }

    /// <summary>
    /// Later calls replace both the position and the alignment. The alignment only moves the "&lt;"
    /// label within rect.
    /// </summary>
    public void SetButtonRect(Rect rect, TextAnchor textAnchor)
    {
        this.rect = rect;
        this.guiStyle.alignment = textAnchor;
    }

    public void SetButtonBounds(Rect rect, TextAnchor textAnchor)
    {
        this.rect = rect;
        this.guiStyle.alignment = textAnchor;
    }

    public void ShowBanner()
    {
        isShow = true;
    }

    /// <summary>
    /// Overwrites any earlier callback rather than adding to it. Passing null disables the press
    /// action without hiding the button.
    /// </summary>
    public void Init(Action clickView)
    {
        this.guiStyle.normal.textColor = Color.white;
        this.clickView = clickView;
    }

    public void ShowOverlay()
    {
        isShow = true;
    }

    public void DismissLabel()
    {
        isShow = false;
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Same effect as SetButtonRect; the two assignments are independent, so their order does not
    /// matter.
    /// </summary>
    public void SetButtonArea(Rect rect, TextAnchor textAnchor)
    {
        this.guiStyle.alignment = textAnchor;
        this.rect = rect;
    }

    public void SetButtonFrame(Rect rect, TextAnchor textAnchor)
    {
        this.guiStyle.alignment = textAnchor;
        this.rect = rect;
    }

    /// <summary>
    /// Same body as Init. Any of the Bind methods can be used, and the last one called wins.
    /// </summary>
    public void BindClickHandler(Action clickView)
    {
        this.guiStyle.normal.textColor = Color.white;
        this.clickView = clickView;
    }

    public void ShowHint()
    {
        isShow = true;
    }

    public void UpdateRect(Rect rect, TextAnchor textAnchor)
    {
        this.guiStyle.alignment = textAnchor;
        this.rect = rect;
    }

    public void DismissBanner()
    {
        isShow = false;
        Destroy(this.gameObject);
    }

    public void ShowCaption()
    {
        isShow = true;
    }

    public void ShowBadge()
    {
        isShow = true;
    }

    public void SetButtonPlacement(Rect rect, TextAnchor textAnchor)
    {
        this.rect = rect;
        this.guiStyle.alignment = textAnchor;
    }

    public void ShowTitle()
    {
        isShow = true;
    }

    /// <summary>
    /// Stops drawing but keeps the GameObject, so a later show call makes the same button appear
    /// again with its rect and callback unchanged.
    /// </summary>
    public void HidePanel()
    {
        isShow = false;
    }

    public void BindClickAction(Action clickView)
    {
        this.guiStyle.normal.textColor = Color.white;
        this.clickView = clickView;
    }

    public void DismissOverlay()
    {
        isShow = false;
        Destroy(this.gameObject);
    }

    public void ShowPrompt()
    {
        isShow = true;
    }

    public void DismissHint()
    {
        isShow = false;
        Destroy(this.gameObject);
    }

    public void BindClickCallback(Action clickView)
    {
        this.guiStyle.normal.textColor = Color.white;
        this.clickView = clickView;
    }

    public void DismissHint2()
    {
        isShow = false;
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Sets isShow and then schedules the GameObject for destruction in the same call, so the flag
    /// lasts only until Unity removes the object.
    /// </summary>
    public void ShowAndDestroy()
    {
        isShow = true;
        Destroy(this.gameObject);
    }

    public void SetButtonPosition(Rect rect, TextAnchor textAnchor)
    {
        this.rect = rect;
        this.guiStyle.alignment = textAnchor;
    }

    public void SetButtonExtent(Rect rect, TextAnchor textAnchor)
    {
        this.rect = rect;
        this.guiStyle.alignment = textAnchor;
    }

    public void BindClickEvent(Action clickView)
    {
        this.guiStyle.normal.textColor = Color.white;
        this.clickView = clickView;
    }

    public void BindTapHandler(Action clickView)
    {
        this.guiStyle.normal.textColor = Color.white;
        this.clickView = clickView;
    }

    public void SetButtonZone(Rect rect, TextAnchor textAnchor)
    {
        this.rect = rect;
        this.guiStyle.alignment = textAnchor;
    }

    /// <summary>
    /// Same two steps as ShowAndDestroy.
    /// </summary>
    public void ShowAndRemove()
    {
        isShow = true;
        Destroy(this.gameObject);
    }

    public void BindPressHandler(Action clickView)
    {
        this.guiStyle.normal.textColor = Color.white;
        this.clickView = clickView;
    }

    public void ShowAndDispose()
    {
        isShow = true;
        Destroy(this.gameObject);
    }

    public void DismissPrompt()
    {
        isShow = false;
        Destroy(this.gameObject);
    }

    public void BindSelectHandler(Action clickView)
    {
        this.guiStyle.normal.textColor = Color.white;
        this.clickView = clickView;
    }

    public void ShowAndDelete()
    {
        isShow = true;
        Destroy(this.gameObject);
    }

    public void SetButtonBox(Rect rect, TextAnchor textAnchor)
    {
        this.rect = rect;
        this.guiStyle.alignment = textAnchor;
    }

    public void DismissCaption()
    {
        isShow = false;
        Destroy(this.gameObject);
    }

    public void SetButtonGeometry(Rect rect, TextAnchor textAnchor)
    {
        this.rect = rect;
        this.guiStyle.alignment = textAnchor;
    }

    public void SetButtonSpace(Rect rect, TextAnchor textAnchor)
    {
        this.rect = rect;
        this.guiStyle.alignment = textAnchor;
    }

    public void SetButtonRegion(Rect rect, TextAnchor textAnchor)
    {
        this.rect = rect;
        this.guiStyle.alignment = textAnchor;
    }

    public void SetButtonSlot(Rect rect, TextAnchor textAnchor)
    {
        this.rect = rect;
        this.guiStyle.alignment = textAnchor;
    }

    public void DismissTitle()
    {
        isShow = false;
        Destroy(this.gameObject);
    }

    public void BindActivateHandler(Action clickView)
    {
        this.guiStyle.normal.textColor = Color.white;
        this.clickView = clickView;
    }

    public void SetButtonOutline(Rect rect, TextAnchor textAnchor)
    {
        this.rect = rect;
        this.guiStyle.alignment = textAnchor;
    }

    /// <summary>
    /// Only clears the flag, unlike DismissPrompt, which also destroys the object.
    /// </summary>
    public void HidePrompt()
    {
        isShow = false;
    }

    public void BindInvokeHandler(Action clickView)
    {
        this.guiStyle.normal.textColor = Color.white;
        this.clickView = clickView;
    }

    public void ShowAndClose()
    {
        isShow = true;
        Destroy(this.gameObject);
    }

    public void DismissBadge()
    {
        isShow = false;
        Destroy(this.gameObject);
    }

    public void BindTouchHandler(Action clickView)
    {
        this.guiStyle.normal.textColor = Color.white;
        this.clickView = clickView;
    }

    public void SetButtonTarget(Rect rect, TextAnchor textAnchor)
    {
        this.rect = rect;
        this.guiStyle.alignment = textAnchor;
    }

    public void ShowThenDestroy()
    {
        isShow = true;
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Same as SetButtonRect, with the assignments in the other order.
    /// </summary>
    public void SetButtonView(Rect rect, TextAnchor textAnchor)
    {
        this.guiStyle.alignment = textAnchor;
        this.rect = rect;
    }

    public void BindReleaseHandler(Action clickView)
    {
        this.guiStyle.normal.textColor = Color.white;
        this.clickView = clickView;
    }

    public void BindCommandHandler(Action clickView)
    {
        this.guiStyle.normal.textColor = Color.white;
        this.clickView = clickView;
    }

    public void BindSubmitHandler(Action clickView)
    {
        this.guiStyle.normal.textColor = Color.white;
        this.clickView = clickView;
    }

    public void BindConfirmHandler(Action clickView)
    {
        this.guiStyle.normal.textColor = Color.white;
        this.clickView = clickView;
    }

    /// <summary>
    /// The Hide methods from here to the end only clear isShow and never destroy, so the instance
    /// can be shown again later.
    /// </summary>
    public void HideLabel()
    {
        isShow = false;
    }

    public void HideIcon()
    {
        isShow = false;
    }

    public void HideBanner()
    {
        isShow = false;
    }

    public void HideOverlay()
    {
        isShow = false;
    }

    public void HideHint()
    {
        isShow = false;
    }

    public void HideTitle()
    {
        isShow = false;
    }

    public void HideCaption()
    {
        isShow = false;
    }

    public void HideBadge()
    {
        isShow = false;
    }
}
