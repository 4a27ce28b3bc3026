using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Turns the cells of a table row into values. An empty cell or one that is not a number reads as
/// 0. A list cell holds its items split by '|' ("1|2|3"), as the string cells that callers split
/// themselves do. A text cell holds a key of the text tables ("scene|1001"), which DictTextManager
/// turns into the shown text; a key it does not know is kept as written.
/// </summary>
public static class DictTypeConvert
{
    private static readonly char[] s_listSplitChars = new char[] { '|' };

    public static int ParseInt(string str)
    {
        int value;
        int.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        return value;
    }

    public static double ParseDouble(string str)
    {
        double value;
        double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        return value;
    }

    public static string ParseString(string str)
    {
        return str;
    }

    /// <summary>
    /// otherKey picks the text file of one variant, as DictTextManager.GetModel takes it.
    /// </summary>
    public static string ParseTextString(string str, string otherKey = null)
    {
        if (string.IsNullOrEmpty(str))
        {
            return str;
        }
        DictTextManager.Model model = DictTextManager.Instance.GetModel(str, otherKey);
        return model != null ? model.value : str;
    }

    public static List<int> ParseArrayInt(string str)
    {
        List<int> list = new List<int>();
        foreach (string item in SplitList(str))
        {
            list.Add(ParseInt(item));
        }
        return list;
    }

    public static List<double> ParseArrayDouble(string str)
    {
        List<double> list = new List<double>();
        foreach (string item in SplitList(str))
        {
            list.Add(ParseDouble(item));
        }
        return list;
    }

    public static List<string> ParseArrayString(string str)
    {
        return new List<string>(SplitList(str));
    }

    public static List<string> ParseArrayTextString(string str)
    {
        List<string> list = new List<string>();
        foreach (string item in SplitList(str))
        {
            list.Add(ParseTextString(item));
        }
        return list;
    }

    private static string[] SplitList(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return new string[0];
        }
        return str.Split(s_listSplitChars, StringSplitOptions.RemoveEmptyEntries);
    }
}
