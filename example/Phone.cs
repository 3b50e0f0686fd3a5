using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the phone and its player do to the running scene: frames in real time, taps, the back
/// key, rotations, the web page's own moves. Describe tells what is on the screen.
/// </summary>
public static class Phone
{
    public const float FrameTime = 1f / 30f;

    /// <summary>Runs frames for the given seconds, about thirty a second, in real time.</summary>
    public static void Run(float seconds)
    {
        Stopwatch clock = Stopwatch.StartNew();
        double last = 0;
        do
        {
            Thread.Sleep(TimeSpan.FromSeconds(FrameTime));
            double now = clock.Elapsed.TotalSeconds;
            Host.Frame((float)(now - last));
            last = now;
        }
        while (last < seconds);
    }

    /// <summary>Taps the Button of the active object with this name; false when there is none.</summary>
    public static bool Tap(string name)
    {
        GameObject target = Host.Objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy && go.GetComponent<Button>() != null);
        if (target == null) return false;
        target.GetComponent<Button>().onClick.Invoke();
        Run(FrameTime);
        return true;
    }

    /// <summary>A tap at a screen point, where the drawn buttons (the overlay's close bar) catch it.</summary>
    public static void Click(float x, float y)
    {
        GUI.Click(x, y);
        Run(FrameTime);
    }

    public static void Back()
    {
        Input.Press(KeyCode.Escape);
        Run(FrameTime);
    }

    public static void Resize(int width, int height)
    {
        Screen.Set(width, height);
        Run(FrameTime * 2);
    }

    /// <summary>The web page on top goes to another address; false when no page is shown.</summary>
    public static bool GoTo(string url)
    {
        UniWebView view = UniWebView.Shown.LastOrDefault();
        if (view == null) return false;
        view.GoTo(url);
        Run(FrameTime * 3);
        return true;
    }

    /// <summary>The web page on top asks to close; false when no page is shown.</summary>
    public static bool CloseRequest()
    {
        UniWebView view = UniWebView.Shown.LastOrDefault();
        if (view == null) return false;
        view.RequestClose();
        Run(FrameTime);
        return true;
    }

    /// <summary>The demo cube hits the object named Target.</summary>
    public static void Hit()
    {
        Host.SendMessage(Host.Find("UniWebViewCube"), "OnCollisionEnter", new Collision(Host.Find("Target")));
    }

    /// <summary>The editor's "Delete Save" menu of the DeleteSave component.</summary>
    public static void DeleteSave()
    {
        Host.Find("DeleteSave").GetComponent<DeleteSave>().DeleteAllSave();
    }

    /// <summary>The app goes to the background and comes back.</summary>
    public static void Pause()
    {
        Host.Broadcast("OnApplicationPause", true);
        Run(FrameTime);
        Host.Broadcast("OnApplicationPause", false);
    }

    public static void Quit()
    {
        Host.Broadcast("OnApplicationQuit");
        PlayerPrefs.Save();
    }

    public static string Describe()
    {
        StringBuilder text = new StringBuilder();
        text.AppendLine("-- screen " + Screen.width + "x" + Screen.height + ", scene " + GameCore.Scene
            + (GameCore.Instance != null && Host.Find("Lobby").activeSelf ? ", lobby shown" : ", lobby hidden"));
        GameObject loader = Host.Find("LoaderView");
        text.AppendLine("   loader: " + Host.Find("label").GetComponent<Text>().text + (loader.activeSelf ? " (shown)" : " (hidden)"));
        GameObject coins = Host.Find("coins");
        text.AppendLine("   coins: " + coins.GetComponent<Text>().text + ", scroll panel height " + Host.Find("panel").GetComponent<RectTransform>().sizeDelta.y);
        text.Append("   background " + Host.Find("front").GetComponent<Image>().sprite);
        foreach (string name in new[] { "CoinsView", "ScrollView" })
        {
            RectTransform rect = Host.Find(name).GetComponent<RectTransform>();
            text.Append("; " + name + " at " + rect.anchoredPosition + " size " + rect.sizeDelta + " scale " + rect.localScale);
        }
        text.AppendLine();
        foreach (GameObject game in Host.Objects.Where(go => go.name.StartsWith("Game_")).OrderBy(go => go.name))
        {
            RectTransform rect = game.GetComponent<RectTransform>();
            text.AppendLine("   " + game.name + " " + game.transform.FindChild("icon").GetComponent<Image>().sprite
                + " at " + rect.anchoredPosition + " size " + rect.sizeDelta
                + " cost " + game.transform.FindChild("cost").GetComponent<Text>().text
                + (game.transform.FindChild("lock").gameObject.activeSelf ? " locked, badge " + game.transform.FindChild("lock").localScale : " open"));
        }
        foreach (var button in GUI.Drawn)
        {
            text.AppendLine("   close bar \"" + button.Value + "\" at " + button.Key);
        }
        foreach (UniWebView view in UniWebView.Shown)
        {
            text.AppendLine("   web view: " + view.url + " insets " + view.Insets);
        }
        foreach (string call in AndroidJavaObject.Calls)
        {
            text.AppendLine("   android: " + call);
        }
        AndroidJavaObject.Calls.Clear();
        GameObject error = Host.Find("ServerError");
        if (error.activeSelf)
        {
            text.AppendLine("   server error: " + (error.transform.FindChild("landscape").gameObject.activeSelf ? "landscape panel " : "")
                + (error.transform.FindChild("portrait").gameObject.activeSelf ? "portrait panel" : ""));
        }
        return text.ToString();
    }
}
