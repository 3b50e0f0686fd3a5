/*
 * Holds one JSON value as a node tagged with its kind, keeping only the field that kind uses.
 * Objects keep two parallel lists, with keys[i] naming items[i], so field order and duplicate keys
 * survive; arrays use items alone. Parse copies a JsonDocument into such nodes recursively, so
 * nothing refers to the document once it is disposed. AddField and Append build nodes by hand, and
 * Write turns either kind of tree back into JSON.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;
using YMMJSONUtils;

/// <summary>
/// A JSON value: an object, array, string, number, boolean or null. Parsing hands on to
/// System.Text.Json; ToString gives JSON text that Parse reads back.
/// </summary>
public class ConfigNode
{
    private JObjectKind kind = JObjectKind.Null;
    private string text;
    private double number;
    private bool flag;
    /// <summary>
    /// This is set only by a failed parse; such a node still has kind Null, so it also writes as
    /// null.
    /// </summary>
    private bool failed;
    private readonly List<string> keys = new List<string>();
    private readonly List<ConfigNode> items = new List<ConfigNode>();

    /// <summary>Parses text; a text that is not JSON gives a node whose IsNull is true.</summary>
    public static ConfigNode Parse(string text, int maxDepth = -2, bool storeExcessLevels = false, bool strict = false)
    {
        try
        {
            // Null text becomes empty input, which JsonDocument rejects with a JsonException, so
            // it also ends as a failed node.
            using (JsonDocument document = JsonDocument.Parse(text ?? string.Empty))
            {
                return FromElement(document.RootElement);
            }
        }
        catch (JsonException)
        {
            return new ConfigNode { failed = true };
        }
    }

    private static ConfigNode FromElement(JsonElement element)
    {
        ConfigNode node = new ConfigNode();
        // JSON null, and any kind not listed, leaves the node at its default Null kind.
        switch (element.ValueKind)
        {
            case JsonValueKind.Object:
                node.kind = JObjectKind.Object;
                foreach (JsonProperty property in element.EnumerateObject())
                {
                    // Duplicate keys are both kept: for {"a":1,"a":2} the indexer below finds the
                    // first and gives 1.
                    node.keys.Add(property.Name);
                    node.items.Add(FromElement(property.Value));
                }
                break;
            case JsonValueKind.Array:
                node.kind = JObjectKind.Array;
                foreach (JsonElement item in element.EnumerateArray())
                {
                    node.items.Add(FromElement(item));
                }
                break;
            case JsonValueKind.String:
                node.kind = JObjectKind.String;
                node.text = element.GetString();
                break;
            case JsonValueKind.Number:
                node.kind = JObjectKind.Number;
                node.number = element.GetDouble();
                break;
            case JsonValueKind.True:
            case JsonValueKind.False:
                node.kind = JObjectKind.Boolean;
                node.flag = element.GetBoolean();
                break;
        }
        return node;
    }

    /// <summary>The field under key, or null when there is none.</summary>
    public ConfigNode this[string key]
    {
        get
        {
            int index = keys.IndexOf(key);
            // This is a linear search that returns the first match; an array node has no keys, so
            // it always gives null.
            return index < 0 ? null : items[index];
        }
    }

    public bool HasChild(string key) => keys.Contains(key);

    /// <summary>
    /// These accessors don't check the kind: on a node of another kind, String gives null,
    /// FloatValue 0 and BoolValue false.
    /// </summary>
    public string String => text;

    public float FloatValue => (float)number;

    public bool BoolValue => flag;

    /// <summary>The items of an array or the values of an object.</summary>
    public List<ConfigNode> Childs => items;

    /// <summary>True when the text did not parse or is JSON null.</summary>
    public bool IsNull => failed || kind == JObjectKind.Null;

    public void AddField(string key, string value) => AddField(key, new ConfigNode { kind = JObjectKind.String, text = value });

    public void AddField(string key, int value) => AddField(key, new ConfigNode { kind = JObjectKind.Number, number = value });

    /// <summary>Appends a number; the node becomes an array.</summary>
    public void Append(int value)
    {
        // Append and AddField each overwrite kind, so a node should take only one of them: Write
        // follows whichever kind was set last.
        kind = JObjectKind.Array;
        items.Add(new ConfigNode { kind = JObjectKind.Number, number = value });
    }

    public void AddField(string key, ConfigNode value)
    {
        kind = JObjectKind.Object;
        keys.Add(key);
        items.Add(value);
    }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        Write(builder);
        return builder.ToString();
    }

    private void Write(StringBuilder builder)
    {
        switch (kind)
        {
            case JObjectKind.Object:
                builder.Append('{');
                for (int i = 0; i < items.Count; i++)
                {
                    if (i > 0) builder.Append(',');
                    builder.Append(JsonSerializer.Serialize(keys[i])).Append(':');
                    items[i].Write(builder);
                }
                builder.Append('}');
                break;
            case JObjectKind.Array:
                builder.Append('[');
                for (int i = 0; i < items.Count; i++)
                {
                    if (i > 0) builder.Append(',');
                    items[i].Write(builder);
                }
                builder.Append(']');
                break;
            case JObjectKind.String:
                // A String node with null text, as AddField(key, (string)null) makes, writes JSON
                // null.
                builder.Append(text == null ? "null" : JsonSerializer.Serialize(text));
                break;
            case JObjectKind.Number:
                // The R format round-trips the double, and the invariant culture keeps a dot as
                // the separator: 0.1 gives 0.1 and 3 gives 3.
                builder.Append(number.ToString("R", CultureInfo.InvariantCulture));
                break;
            case JObjectKind.Boolean:
                builder.Append(flag ? "true" : "false");
                break;
            default:
                builder.Append("null");
                break;
        }
    }
}
