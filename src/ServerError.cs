/*
 * Shows or hides a persistent error panel and keeps one of two child layouts, gamesL or gamesP,
 * matched to the screen's shape. Awake publishes the instance through Inst and starts it hidden.
 * Callers then use Show, Hide or a variant, each of which sets isActive and picks the children
 * from whether width is less than height. While isActive is set and the object is active, Update
 * picks the children again each time that comparison flips.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ServerError : MonoBehaviour
{
    public static ServerError Inst = null;

    public GameObject gamesL;

    public GameObject gamesP;

    /// <summary>
    /// True when the screen was narrower than tall at the last check; for example, 1080 by 1920
    /// gives true, so gamesP is the visible layout.
    /// </summary>
    bool landscape;
    bool isActive = false;
    
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        Inst = this;
        gameObject.SetActive(false);
    }

    private void Update()
    {
        if (!isActive)
            return;
        if (Screen.width < Screen.height != landscape)
        {
            landscape = Screen.width < Screen.height;
            RefrehWindow(landscape);
        }
    }
    
    public void Show()
    {
        isActive = true;
        gameObject.SetActive(true);
        landscape = Screen.width < Screen.height;
        RefrehWindow(landscape);
    }

    void RefrehWindow(bool L)
    {
        gamesL.SetActive(!L);
        gamesP.SetActive(L);
    }

    public void Hide()
    {
        isActive = false;
        gameObject.SetActive(false);
        landscape = Screen.width < Screen.height;
        RefrehWindowError(landscape);
    }

    void RefrehWindowError(bool L)
    {
        gamesL.SetActive(!L);
        gamesP.SetActive(L);
    }

    void OnDestroy()
    {
    }

    public void ShowInactive()
    {
        isActive = true;
        gameObject.SetActive(false);
        landscape = Screen.width < Screen.height;
        RefrehWindow(landscape);
    }

    public void HideWithPanels()
    {
        isActive = false;
        gameObject.SetActive(false);
        landscape = Screen.width < Screen.height;
        RefrehWindowMute(landscape);
    }

    public ServerError()
    {
    }

    /// <summary>
    /// Unlike RefrehWindow, this gives both children the same state: both are on when width is less
    /// than height, and both are off otherwise.
    /// </summary>
    void RefrehWindowMute(bool L)
    {
        gamesL.SetActive(L == true);
        gamesP.SetActive(L);
    }

    public void ShowWithPanels()
    {
        isActive = true;
        gameObject.SetActive(true);
        landscape = Screen.width < Screen.height;
        RefrehWindow1(landscape);
    }

    void RefrehWindow1(bool L)
    {
        gamesL.SetActive(L == false);
        gamesP.SetActive(L);
    }
}
