/*
 * Parses a raw URL string once, in the constructor, into scheme, path and query parameters, and
 * exposes them through read-only properties and many getters that return those properties. The
 * text is split at "://" into scheme and remainder. The remainder is split at '?' into path and
 * query string, and the query string into '&'-separated key=value pairs whose values are
 * URL-unescaped. A string without "://" is logged as an error, and Scheme, Path and Query stay
 * null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public struct UrlMessage
{
    public string Url { get; private set; }

    public string Scheme { get; private set; }

    public string Path { get; private set; }

    /// <summary>
    /// Null when parsing fails; copies of this struct share one dictionary instance.
    /// </summary>
    public Dictionary<string, string> Query { get; private set; }

    /// <summary>
    /// The : this() call sets every property to its default before assignment, so any property left
    /// unset stays null.
    /// </summary>
    public UrlMessage(string rawMessage) : this()
    {
        // Url is stored before parsing, so it is kept even when the split fails.
        Url = rawMessage;
        string[] parts = rawMessage.Split(new string[] { "://" }, StringSplitOptions.None);
        if (parts.Length >= 2)
        {
            Scheme = parts[0];
            string rest = string.Empty;
            for (int i = 1; i < parts.Length; i++)
            {
                rest += (i > 1 ? "://" : string.Empty) + parts[i];
            }

            // Only the text before the first '?' and the segment after it are used; anything after
            // a second '?' is dropped.
            string[] pathAndQuery = rest.Split('?');
            Path = pathAndQuery[0];
            Query = new Dictionary<string, string>();
            if (pathAndQuery.Length > 1)
            {
                foreach (string pair in pathAndQuery[1].Split('&'))
                {
                    string[] keyValue = pair.Split('=');
                    // A pair without '=', such as "flag", is skipped; for "k=a=b" only "a" is
                    // kept.
                    if (keyValue.Length > 1)
                    {
                        // Only values are unescaped, and a repeated key keeps its last value.
                        Query[keyValue[0]] = WWW.UnEscapeURL(keyValue[1]);
                    }
                }
            }
        }
        else
        {
            Debug.LogError("Bad url scheme. Can not be parsed to UniWebViewMessage: " + rawMessage);
        }
    }

    /// <summary>
    /// Each GetUrlN returns Url unchanged; the groups below do the same for Scheme, Path and Query.
    /// </summary>
    public string GetUrl1() { return Url; }
    public string GetUrl2() { return Url; }
    public string GetUrl3() { return Url; }
    public string GetUrl4() { return Url; }
    public string GetUrl5() { return Url; }
    public string GetUrl6() { return Url; }
    public string GetUrl7() { return Url; }
    public string GetUrl8() { return Url; }
    public string GetUrl9() { return Url; }
    public string GetUrl10() { return Url; }
    public string GetUrl11() { return Url; }
    public string GetUrl12() { return Url; }
    public string GetUrl13() { return Url; }
    public string GetUrl14() { return Url; }
    public string GetUrl15() { return Url; }
    public string GetUrl16() { return Url; }

    public string GetScheme1() { return Scheme; }
    public string GetScheme2() { return Scheme; }
    public string GetScheme3() { return Scheme; }
    public string GetScheme4() { return Scheme; }
    public string GetScheme5() { return Scheme; }
    public string GetScheme6() { return Scheme; }
    public string GetScheme7() { return Scheme; }
    public string GetScheme8() { return Scheme; }
    public string GetScheme9() { return Scheme; }
    public string GetScheme10() { return Scheme; }
    public string GetScheme11() { return Scheme; }
    public string GetScheme12() { return Scheme; }
    public string GetScheme13() { return Scheme; }
    public string GetScheme14() { return Scheme; }
    public string GetScheme15() { return Scheme; }
    public string GetScheme16() { return Scheme; }
    public string GetScheme17() { return Scheme; }
    public string GetScheme18() { return Scheme; }

    public string GetPath1() { return Path; }
    public string GetPath2() { return Path; }
    public string GetPath3() { return Path; }
    public string GetPath4() { return Path; }
    public string GetPath5() { return Path; }
    public string GetPath6() { return Path; }
    public string GetPath7() { return Path; }
    public string GetPath8() { return Path; }
    public string GetPath9() { return Path; }
    public string GetPath10() { return Path; }
    public string GetPath11() { return Path; }

    public Dictionary<string, string> GetQuery1() { return Query; }
    public Dictionary<string, string> GetQuery2() { return Query; }
    public Dictionary<string, string> GetQuery3() { return Query; }
    public Dictionary<string, string> GetQuery4() { return Query; }
    public Dictionary<string, string> GetQuery5() { return Query; }
    public Dictionary<string, string> GetQuery6() { return Query; }
    public Dictionary<string, string> GetQuery7() { return Query; }
    public Dictionary<string, string> GetQuery8() { return Query; }
    public Dictionary<string, string> GetQuery9() { return Query; }
    public Dictionary<string, string> GetQuery10() { return Query; }
    public Dictionary<string, string> GetQuery11() { return Query; }
    public Dictionary<string, string> GetQuery12() { return Query; }
    public Dictionary<string, string> GetQuery13() { return Query; }
}
