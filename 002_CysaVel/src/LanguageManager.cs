using System.Collections.Generic;

/// <summary>
/// The game's interface texts, looked up by section and key ("common", "OK"). They are read once,
/// on first use, from the language table of the build's language type
/// ("Language/language" + Main.GetLangueType(), e.g. Language/language_FT.txt), which sits in the
/// "language" asset bundle folder and is read like the dict tables: one row a line, cells split by
/// tabs, "section&lt;tab&gt;key&lt;tab&gt;text". A "\n" written in a text becomes a line break. A key the table lacks
/// is logged and comes back as the key itself. Release drops the texts, so the next use reads the
/// table again (after an asset update).
/// </summary>
public class LanguageManager
{
    private const string FilePath = "Language/language";

    private static LanguageManager m_instance;

    public static LanguageManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new LanguageManager();
                m_instance.Load(FilePath + CysaVel.Main.GetLangueType() + ".txt");
            }
            return m_instance;
        }
    }

    public static void Release()
    {
        m_instance = null;
    }

    private Dictionary<string, Dictionary<string, string>> m_sections = new Dictionary<string, Dictionary<string, string>>();

    private void Load(string path)
    {
        DictFileReader reader = new DictFileReader(path, DoParse);
    }

    private void DoParse(DictFileReader fileReader)
    {
        string[] cells;
        while ((cells = fileReader.ReadRow()) != null)
        {
            // Blank lines and rows without a text are skipped.
            if (cells.Length < 3 || cells[0].Length == 0)
            {
                continue;
            }
            Dictionary<string, string> section;
            if (!m_sections.TryGetValue(cells[0], out section))
            {
                section = new Dictionary<string, string>();
                m_sections.Add(cells[0], section);
            }
            if (section.ContainsKey(cells[1]))
            {
                CysaVel.LogFact.Inst().LogError("LanguageManager: Same Key = " + cells[0] + "|" + cells[1]);
                continue;
            }
            section.Add(cells[1], cells[2].Replace("\\n", "\n"));
        }
    }

    public string GetText(string section, string key)
    {
        Dictionary<string, string> texts;
        string text;
        if (m_sections.TryGetValue(section, out texts) && texts.TryGetValue(key, out text))
        {
            return text;
        }
        CysaVel.LogFact.Inst().LogWarning("LanguageManager: no text for " + section + "|" + key);
        return key;
    }

    public string GetText_Symbol(string key)
    {
        return GetText("symbol", key);
    }

    public string GetText_Time(string key)
    {
        return GetText("time", key);
    }

    public string GetText_Common(string key)
    {
        return GetText("common", key);
    }

    public string GetText_Net(string key)
    {
        return GetText("net", key);
    }

    public string GetText_TianWei(string key)
    {
        return GetText("tianWei", key);
    }

    public string GetText_Attribute(string key)
    {
        return GetText("attribute", key);
    }
}
