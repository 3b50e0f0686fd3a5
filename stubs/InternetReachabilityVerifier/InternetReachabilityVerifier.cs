// Small working replacement for the InternetReachabilityVerifier plug-in: it requests its check
// address with WWW at start and again every few seconds, sets the status verified on an answer
// and offline on an error, and calls statusChangedDelegate on each change.
using System.Collections;
using UnityEngine;

namespace Assets.InternetReachabilityVerifier
{
    public class InternetReachabilityVerifier : MonoBehaviour
    {
        public enum Status
        {
            Offline,
            PendingVerification,
            Error,
            Mismatch,
            NetVerified
        }

        public delegate void StatusChangedDelegate(Status newStatus);

        public StatusChangedDelegate statusChangedDelegate;

        /// <summary>The address whose answer proves the net works.</summary>
        public string customMethodURL = "http://127.0.0.1:8765/";

        /// <summary>Seconds between two checks.</summary>
        public float checkInterval = 3f;

        public Status status { get; private set; } = Status.PendingVerification;

        private IEnumerator Start()
        {
            while (true)
            {
                WWW www = new WWW(customMethodURL);
                while (!www.isDone)
                {
                    yield return null;
                }
                SetStatus(www.error == null ? Status.NetVerified : Status.Offline);
                yield return new WaitForSeconds(checkInterval);
            }
        }

        private void SetStatus(Status value)
        {
            if (status == value) return;
            status = value;
            if (statusChangedDelegate != null) statusChangedDelegate(status);
        }
    }
}
