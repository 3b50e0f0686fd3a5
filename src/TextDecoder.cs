/// <summary>
/// The code hides its own resources behind these calls. No decoder is written for them (see
/// README.md, "Hidden strings"): the resources and the config stand-in are plain JSON, so both
/// calls return their input unchanged.
/// </summary>
public class TextDecoder
{
    public static string ConvertWithKey5(string text) => text;

    public static string Decode(string text) => text;
}
