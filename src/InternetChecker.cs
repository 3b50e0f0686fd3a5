using System;
using UnityEngine;
using Assets.InternetReachabilityVerifier;

/// <summary>
/// Sits beside the InternetReachabilityVerifier and answers, for the whole game, whether the net
/// is verified. Initialization is raised the first time it is.
/// </summary>
public class InternetChecker : MonoBehaviour
{
    private static InternetReachabilityVerifier irv;

    /// <summary>True once the verifier has reported the net verified.</summary>
    public static bool IsInitialized;

    public static event Action Initialization;

    private void Start()
    {
        irv = GetComponent<InternetReachabilityVerifier>();
        irv.statusChangedDelegate += netStatusChanged;
    }

    private void netStatusChanged(InternetReachabilityVerifier.Status status)
    {
        if (status == InternetReachabilityVerifier.Status.NetVerified && !IsInitialized)
        {
            IsInitialized = true;
            if (Initialization != null)
            {
                Initialization();
            }
        }
    }

    public static bool IsInternet()
    {
        return irv != null && irv.status == InternetReachabilityVerifier.Status.NetVerified;
    }
}
