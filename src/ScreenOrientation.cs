/// <summary>
/// Two screen orientation values, with Portrait as the zero default.
/// </summary>
public enum ScreenOrientation
{
    Portrait = 0,
    Landscape = 1
}
