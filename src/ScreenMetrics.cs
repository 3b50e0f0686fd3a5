/*
 * Exposes the current Unity screen size in pixels through static read-only accessors, each of
 * which reads Screen.height or Screen.width at call time and returns it unchanged. Every height
 * accessor yields the same value as every other height accessor, and likewise for width, so
 * callers may use any of them interchangeably. No state is stored and no call order is required.
 * Values reflect the window or display size at the moment of the call, so they can differ between
 * calls after a resize.
 */
using UnityEngine;
/// <summary>
/// Holds no fields, so instances, though constructible, carry nothing; all members are static.
/// </summary>
public class ScreenMetrics
{
/// <summary>
/// Returns the height in pixels read fresh from Screen.height; for example a 1920 by 1080 window
/// yields 1080.
/// </summary>
public static int GetScreenHeight()
    {
        return Screen.height;
    }
    /// <summary>
    /// Returns the width from Screen.width, so the same 1920 by 1080 window yields 1920; width and
    /// height are neither swapped nor scaled.
    /// </summary>
    public static int GetScreenWidth()
{
return Screen.width;
}
public static int GetScreenHeight2()
{
return Screen.height;
}
public static int GetScreenHeight3()
{
return Screen.height;
}
public static int GetScreenHeight4()
{
return Screen.height;
}
public static int GetScreenHeight5()
{
return Screen.height;
}
public static int GetScreenHeight6()
{
return Screen.height;
}
public static int GetScreenWidth2()
{
return Screen.width;
}
public static int GetScreenHeight7()
{
return Screen.height;
}
public static int GetScreenHeight8()
{
return Screen.height;
}
public static int GetScreenWidth3()
{
return Screen.width;
}
public static int GetScreenHeight9()
{
return Screen.height;
}
public static int GetScreenHeight10()
{
return Screen.height;
}
public static int GetScreenWidth4()
{
return Screen.width;
}
public static int GetScreenHeight11()
{
return Screen.height;
}
public static int GetScreenHeight12()
{
return Screen.height;
}
public static int GetScreenWidth5()
{
return Screen.width;
}
public static int GetScreenHeight13()
{
return Screen.height;
}
public static int GetScreenWidth6()
{
return Screen.width;
}
public static int GetScreenWidth7()
{
return Screen.width;
}
public static int GetScreenHeight14()
{
return Screen.height;
}
public static int GetScreenHeight15()
{
return Screen.height;
}
public static int GetScreenWidth8()
{
return Screen.width;
}
public static int GetScreenWidth9()
{
return Screen.width;
}
public static int GetScreenWidth10()
{
return Screen.width;
}
/// <summary>
/// Expression-bodied property equivalent to GetScreenHeight; it is re-evaluated on every access
/// rather than cached.
/// </summary>
public static int ScreenHeight => Screen.height;
public static int GetScreenWidth11()
{
return Screen.width;
}
/// <summary>
/// Property counterpart of GetScreenWidth, likewise read on each access, so a value kept by a
/// caller can go stale after the window changes size.
/// </summary>
public static int ScreenWidth => Screen.width;
public static int GetScreenWidth12()
{
return Screen.width;
}
public static int GetScreenWidth13()
{
return Screen.width;
}
public static int GetScreenWidth14()
{
return Screen.width;
}
public static int GetScreenWidth15()
{
return Screen.width;
}
public static int GetScreenHeight16()
{
return Screen.height;
}
public static int GetScreenWidth16()
{
return Screen.width;
}
public static int GetScreenHeight17()
{
return Screen.height;
}
public static int GetScreenHeight18()
{
return Screen.height;
}
public static int GetScreenWidth17()
{
return Screen.width;
}
public static int GetScreenWidth18()
{
return Screen.width;
}
public static int GetScreenHeight19()
{
return Screen.height;
}
public static int GetScreenHeight20()
{
return Screen.height;
}
public static int GetScreenWidth19()
{
return Screen.width;
}
/// <summary>
/// Numbered variants such as this one add no behaviour; the suffix does not select a display or
/// camera.
/// </summary>
public static int GetScreenHeight21()
{
return Screen.height;
}
public static int GetScreenWidth20()
{
return Screen.width;
}
public static int GetScreenHeight22()
{
return Screen.height;
}
public static int GetScreenHeight23()
{
return Screen.height;
}
public static int GetScreenWidth21()
{
return Screen.width;
}
public static int GetScreenWidth22()
{
return Screen.width;
}
public static int GetScreenWidth23()
{
return Screen.width;
}
public static int GetScreenHeight24()
{
return Screen.height;
}
public static int GetScreenHeight25()
{
return Screen.height;
}
public static int GetScreenWidth24()
{
return Screen.width;
}
public static int GetScreenHeight26()
{
return Screen.height;
}
public static int GetScreenHeight27()
{
return Screen.height;
}
public static int GetScreenWidth25()
{
return Screen.width;
}
public static int GetScreenWidth26()
{
return Screen.width;
}
public static int GetScreenHeight28()
{
return Screen.height;
}
public static int GetScreenWidth27()
{
return Screen.width;
}
public static int GetScreenHeight29()
{
return Screen.height;
}
public static int GetScreenWidth28()
{
return Screen.width;
}
public static int GetScreenHeight30()
{
return Screen.height;
}
public static int GetScreenHeight31()
{
return Screen.height;
}
public static int GetScreenHeight32()
{
return Screen.height;
}
public static int GetScreenHeight33()
{
return Screen.height;
}
public static int GetScreenHeight34()
{
return Screen.height;
}
public static int GetScreenWidth29()
{
return Screen.width;
}
public static int GetScreenWidth30()
{
return Screen.width;
}
public static int GetScreenHeight35()
{
return Screen.height;
}
public static int GetScreenHeight36()
{
return Screen.height;
}
/// <summary>
/// Like every width accessor above, returns Screen.width as an int with no rounding or conversion.
/// </summary>
public static int GetScreenWidth31()
{
return Screen.width;
}
}
