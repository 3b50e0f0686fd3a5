/*
 * Logs every status change reported by the InternetReachabilityVerifier on the same GameObject, by
 * hooking a handler onto its status delegate in Start.
 */
using UnityEngine;
using Assets.InternetReachabilityVerifier;

/// <summary>
/// Unity adds the verifier if it is missing, so GetComponent in Start finds one.
/// </summary>
[RequireComponent(typeof(InternetReachabilityVerifier))]
public class SkeletonIRVExample : MonoBehaviour {

    InternetReachabilityVerifier irv;

    /// <summary>
    /// Delegate function that is called at InternetReachabilityVerifier status changing. 
    /// </summary>
    private void netStatusChanged(InternetReachabilityVerifier.Status rezult) {
        Debug.Log("InternetReachabilityVerifier.Status: " + rezult);
    }

    void Start() {
        irv = GetComponent<InternetReachabilityVerifier>();
        irv.statusChangedDelegate += netStatusChanged;
    }
}
