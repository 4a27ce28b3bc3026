/*
 * Loads JSON tables and converts LitJson nodes into plain values and lists. Load drops the file
 * extension and first tries the asset loader's dictionary while the game is playing. It then falls
 * back to Resources, parses the text as UTF-8 and releases the asset through whichever source
 * supplied it. The Parse helpers check the node's JSON type, log an error on a mismatch and return
 * a default value, so callers always get a value instead of an exception. Every helper
 * dereferences its argument, so a null node throws.
 */
using LitJson;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// json工具包
/// </summary>
public class JsonTools
{
    /// <summary>
    /// 载入Resource/Table/*.json表格
    /// </summary>
    public static JsonData Load(string path)
    { 
        // Strips everything from the last dot, so "Table/item.json" becomes "Table/item", the form
        // both loaders are given.
        if( path.LastIndexOf('.') != -1 )
        {
            path = path.Remove(path.LastIndexOf('.'));
        }

        // Records which source supplied the asset so the matching unload call is used after
        // parsing.
        bool from = true;
        TextAsset res = null;

        // Outside play mode, such as in editor scripts, the dictionary loader is skipped and only
        // Resources is tried.
        if( Application.isPlaying )
        {
            res = AssetLoaderManager.Instance.dictLoader.LoadBlock(path);
        }

        if( res == null )
        {
            res = Resources.Load(path) as TextAsset;
            from = false;
        }

        if( res != null )
        {
            string json = Encoding.UTF8.GetString(res.bytes);
            JsonData jsonData = JsonMapper.ToObject(json);

            // The asset can be released right away because the parsed JsonData no longer depends
            // on its bytes.
            if( from )
            {
                AssetLoaderManager.Instance.dictLoader.Unload(path);
            }
            else
            {
                Resources.UnloadAsset(res);
            }

            return jsonData;
        }
        else
        {
            // A missing table is logged and the method returns null, so callers must check the
            // result.
            CysaVel.LogFact.Inst().LogError("JsonTools Load: Can't Find " + path + ".json");
        }

        return null;
    }

    public static int ParseInt(JsonData jsonData)
    {
        // A whole-number node is required; a node holding 3.0 is a double, so it is logged and
        // yields 0.
        if (jsonData.IsInt)
        {
            return (int)jsonData;
        }
        else
        {
            Debug.LogError("JsonTools ParseInt Type Error");
        }

        return 0;
    }

    public static float ParseFloat(JsonData jsonData)
    {
        // Accepts both doubles and ints; a double is narrowed to float, so it may lose precision.
        if (jsonData.IsDouble)
        {
            return (float)(double)jsonData;
        }
        else if (jsonData.IsInt)
        {
            return (int)jsonData;
        }
        else
        {
            Debug.LogError("JsonTools ParseFloat Type Error");
        }

        return 0.0f;
    }

    public static double ParseDouble(JsonData jsonData)
    {
        if (jsonData.IsDouble)
        {
            return (double)jsonData;
        }
        else if (jsonData.IsInt)
        {
            return (int)jsonData;
        }
        else
        {
            Debug.LogError("JsonTools ParseDouble Type Error");
        }

        return 0.0;
    }

    public static string ParseString(JsonData jsonData)
    {
        // A non-string node is logged but still converted with its ToString, so a number 5 comes
        // back as "5".
        if (jsonData.IsString)
        {
            return (string)jsonData;
        }
        else
        {
            Debug.LogError("JsonTools ParseString Type Error");
        }

        return jsonData.ToString();
    }

    public static List<int> ParseArrayInt(JsonData jsonData)
    {
        List<int> arrayInt = new List<int>();

        // A non-array node is logged and gives an empty list. Bad elements become 0 through
        // ParseInt, so the list length always matches the array.
        if ( jsonData.IsArray )
        {
            for( int i = 0; i < jsonData.Count; ++i )
            {
                int value = ParseInt(jsonData[i]);

                arrayInt.Add(value);
            }
        }
        else
        {
            Debug.LogError("JsonTools ParseArrayInt Type Error");
        }

        return arrayInt;
    }

    public static List<float> ParseArrayFloat(JsonData jsonData)
    {
        List<float> arrayFloat = new List<float>();

        if (jsonData.IsArray)
        {
            for (int i = 0; i < jsonData.Count; ++i)
            {
                float value = ParseFloat(jsonData[i]);

                arrayFloat.Add(value);
            }
        }
        else
        {
            Debug.LogError("JsonTools ParseArrayFloat Type Error");
        }

        return arrayFloat;
    }

    public static List<double> ParseArrayDouble(JsonData jsonData)
    {
        List<double> arrayDouble = new List<double>();

        // Each element goes through ParseDouble, so int elements are widened and other types
        // become 0.0 after logging.
        if (jsonData.IsArray)
        {
            for (int i = 0; i < jsonData.Count; ++i)
            {
                double value = ParseDouble(jsonData[i]);

                arrayDouble.Add(value);
            }
        }
        else
        {
            Debug.LogError("JsonTools ParseArrayDouble Type Error");
        }

        return arrayDouble;
    }

    public static List<string> ParseArrayString(JsonData jsonData)
    {
        List<string> arrayString = new List<string>();

        if (jsonData.IsArray)
        {
            for (int i = 0; i < jsonData.Count; ++i)
            {
                string value = ParseString(jsonData[i]);

                arrayString.Add(value);
            }
        }
        else
        {
            Debug.LogError("JsonTools ParseArrayString Type Error");
        }

        return arrayString;
    }
}
