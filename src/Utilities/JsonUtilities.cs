/*
 * Builds JSON text by hand: each public ToJson turns one key and a value into a quoted "key :
 * value" fragment, and callers join fragments with the padded brace, bracket and separator
 * constants to form whole objects and arrays.
 */
using GalleDor.USCulture;

namespace GalleDor.Utilities;
public static class JsonUtilities
{
    const string TAG = "JsonUtilities";

    public const string JSON_OBJECT_BEGIN = " { ";
    public const string JSON_SEPARATOR = " , ";
    public const string JSON_OBJECT_END = " } ";

    public const string JSON_ARRAY_BEGIN = " [ ";
    public const string JSON_ARRAY_END = " ] ";

    public static string ToJson(string key, string value)
    {
        // A null or empty key yields an empty string instead of a fragment; for key a and value x
        // the result is "a" : "x".
        return InvalidKey(key) ? "" : KeyValue(QuoteString(key), QuoteString(value));
    }
    private static string QuoteString(string value)
    {
        // JsonSerializer adds the surrounding quotes and escapes quotes and control characters; a
        // null string stays null so KeyValue writes the bare null literal.
        return value == null ? null : System.Text.Json.JsonSerializer.Serialize(value);
    }
    private static string KeyValue(string key, string value)
    {
        return key + " : " + (value ?? "null");
    }

    public static string ToJson(string key, double value)
    {
        return InvalidKey(key) ? "" : KeyValue(QuoteString(key), USInfo.ToString(value));
    }
    public static string ToJson(string key, long value)
    {
        return InvalidKey(key) ? "" : KeyValue(QuoteString(key), USInfo.ToString(value));
    }
    public static string ToJson(string key, ulong value)
    {
        return InvalidKey(key) ? "" : KeyValue(QuoteString(key), USInfo.ToString(value));
    }

    public static string ToJson(string key, bool value)
    {
        return InvalidKey(key) ? "" : KeyValue(QuoteString(key), value ? "true" : "false");
    }

    public static string ToJson(string key, byte[] value)
    {
        return InvalidKey(key) ? "" : KeyValue(QuoteString(key), ToJson(value));
    }

    private static string ToJson(byte[] value)
    {
        Java.Lang.StringBuilder valueStringbuilder = new Java.Lang.StringBuilder();
        valueStringbuilder.Append(JSON_ARRAY_BEGIN);
        if ((value != null) && (value.Length > 0))
        {
            // Stops one short of the end so each element but the last is followed by a separator:
            // {1, 2, 3} becomes " [ 1 , 2 , 3 ] ", and a null or empty array gives only the two
            // brackets.
            for (int i = 0; i < (value.Length - 1); i++)
            {
                valueStringbuilder.Append((int)value[i]);
                valueStringbuilder.Append(JSON_SEPARATOR);
            }
            valueStringbuilder.Append(USInfo.ToString(value[^1]));
        }
        valueStringbuilder.Append(JSON_ARRAY_END);

        return valueStringbuilder.ToString();
    }

    private static bool InvalidKey(string key) => ((key == null) || (key.Length == 0));
}
