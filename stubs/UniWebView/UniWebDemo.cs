// Stand-in for the UniWebView plug-in's demo script: it logs the alert it would show in the page.
using UnityEngine;

public class UniWebDemo : MonoBehaviour
{
    public void ShowAlertInWebview(float time, bool first)
    {
        Debug.Log("[UniWebDemo] alert: time " + time.ToString("F2") + (first ? ", first hit" : ""));
    }
}
