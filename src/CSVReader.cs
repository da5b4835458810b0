// Reads a file of CSV data (Comma-Separated Values). 

using System.Collections.Generic;
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public class CSVReader
{
    /// <summary>
    /// Splits on a comma only when an even number of quote marks follows it, which keeps commas
    /// inside quotes together: a,"b,c",d gives a, then "b,c", then d.
    /// </summary>
    static string SPLIT_RE = ",(?=(?:[^\"]*\"[^\"]*\")*(?![^\"]*\"))";
    /// <summary>
    /// The two-character endings come first, so a CRLF pair counts as one break and does not leave
    /// an empty line.
    /// </summary>
    static string LINE_SPLIT_RE = "\\r\\n|\\n\\r|\\n|\\r";

    static char[] TRIM_CHARS = { '\"' };
    public static List<T> Read<T>(string file) where T : class, new()
    {
        var list = new List<T>();
        TextAsset data = Resources.Load<TextAsset>(file);
        var lines = Regex.Split(data.text, LINE_SPLIT_RE);

        // Empty input or a header line on its own gives an empty list.
        if (lines.Length <= 1) return list;

        var header = Regex.Split(lines[0], SPLIT_RE);
        for (var i = 1; i < lines.Length; i++)
        {
            var values = Regex.Split(lines[i], SPLIT_RE);
            // Rows whose first cell is empty, such as a trailing blank line, are skipped.
            if (values.Length == 0 || values[0] == "") continue;

            var entry = new T();
            // Cells are matched to headers by position, up to whichever list is shorter; missing
            // cells leave the field at its default.
            for (var j = 0; j < header.Length && j < values.Length; j++)
            {
                string value = values[j];
                // Strips the surrounding quotes and removes every backslash, so "b,c" becomes b,c.
                value = value.TrimStart(TRIM_CHARS).TrimEnd(TRIM_CHARS).Replace("\\", "");
                TrySetProperty(entry, header[j], value);
            }
            list.Add(entry);
        }
        return list;
    }
    public static List<T> ReadStr<T>(string content) where T : class, new()
    {
        var list = new List<T>();

        var lines = Regex.Split(content, LINE_SPLIT_RE);

        if (lines.Length <= 1) return list;

        var header = Regex.Split(lines[0], SPLIT_RE);
        for (var i = 1; i < lines.Length; i++)
        {
            var values = Regex.Split(lines[i], SPLIT_RE);
            if (values.Length == 0 || values[0] == "") continue;

            var entry = new T();
            for (var j = 0; j < header.Length && j < values.Length; j++)
            {
                string value = values[j];
                value = value.TrimStart(TRIM_CHARS).TrimEnd(TRIM_CHARS).Replace("\\", "");
                TrySetProperty(entry, header[j], value);
            }
            list.Add(entry);
        }
        return list;
    }

    /// <summary>
    /// Sets only a public field whose name matches the header exactly. For a non-string field the
    /// text is tried as an int, then as a float: "12" becomes 12 and "1.5" becomes 1.5f.
    /// </summary>
    private static void TrySetProperty(object obj, string property, string value)
    {
        object resolvedValue=value;
        var fieldInfo = obj.GetType().GetField(property);
        if(fieldInfo != null && fieldInfo.FieldType.ToString() != "System.String")
        {
            int intParsedValue;
            if(int.TryParse(value, out intParsedValue))
            {
                resolvedValue = intParsedValue;
            }else
            {
                float floatParsedValue;
                if(float.TryParse(value, out floatParsedValue))
                {
                    resolvedValue = floatParsedValue;
                }
            }
        }
        // Color columns get a leading # when it is missing: FF0000 becomes #FF0000, while #FF0000
        // and empty text stay as they are.
        if (property == "Color1" || property == "Color2")
        {
            string hexColor = resolvedValue.ToString();
            resolvedValue = (hexColor.Length > 0 && hexColor[0] != '#') ? ("#" + hexColor) : hexColor;
        }

        if (fieldInfo != null)
        {
            fieldInfo.SetValue(obj, resolvedValue);
        }
    }
}
