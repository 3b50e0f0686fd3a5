/// <summary>
/// Two device orientation values, with Portrait as the zero default.
/// </summary>
public enum DeviceOrientation
{
    Portrait = 0,
    LandScape = 1
}
