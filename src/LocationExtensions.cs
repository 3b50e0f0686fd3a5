/// <summary>
/// Wraps a Point2D in a new Java android.location.Location object through Unity's Android bridge.
/// </summary>
public static class LocationExtensions {
    public static UnityEngine.AndroidJavaObject ToAndroidLocation(this Point2D point) {
        UnityEngine.AndroidJavaObject location = new UnityEngine.AndroidJavaObject("android.location.Location", new object[]{string.Empty});
        // X becomes latitude and Y becomes longitude, so callers must store latitude in X.
        location.Call("setLatitude", new object[]{point.X});
        location.Call("setLongitude", new object[]{point.Y});
        return location;
    }
}
