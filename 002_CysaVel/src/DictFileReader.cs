using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// Reads one table file, as JsonTools reads a json table: the path loses its extension and becomes
/// a text asset key ("Dict/goods_type.txt" loads "Dict/goods_type"), taken through the dict loader
/// while playing and from Resources otherwise. The text is UTF-8, one row a line, cells split by
/// tabs. The parse delegate runs at once, inside the constructor, and reads with ReadRow or
/// ReadLine; a missing file is logged and the delegate is not called.
/// </summary>
public class DictFileReader
{
    public delegate void LoadFinishedCallBack(DictFileReader fileReader);

    private static readonly char[] s_splitChars = new char[] { '\t' };

    private StreamReader m_reader;

    public DictFileReader(string path, LoadFinishedCallBack callBack)
    {
        if (path.LastIndexOf('.') != -1)
        {
            path = path.Remove(path.LastIndexOf('.'));
        }

        bool fromLoader = true;
        TextAsset res = null;
        if (Application.isPlaying)
        {
            res = AssetLoaderManager.Instance.dictLoader.LoadBlock(path);
        }
        if (res == null)
        {
            res = Resources.Load(path) as TextAsset;
            fromLoader = false;
        }
        if (res == null)
        {
            Debug.LogError("DictFileReader: Can't Find " + path + ".txt");
            return;
        }

        byte[] bytes = res.bytes;
        if (fromLoader)
        {
            AssetLoaderManager.Instance.dictLoader.Unload(path);
        }
        else
        {
            Resources.UnloadAsset(res);
        }

        // The reader drops a UTF-8 byte order mark, so the first cell parses like the others.
        using (m_reader = new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true))
        {
            callBack(this);
        }
        m_reader = null;
    }

    /// <summary>
    /// The next line without its line break: "" for a blank line, null at the end of the file.
    /// </summary>
    public string ReadLine()
    {
        return m_reader.ReadLine();
    }

    /// <summary>
    /// The cells of the next line: an empty array for a blank line, null at the end of the file.
    /// </summary>
    public string[] ReadRow()
    {
        string line = ReadLine();
        if (line == null)
        {
            return null;
        }
        if (line.Length == 0)
        {
            return new string[0];
        }
        return line.Split(s_splitChars);
    }
}
