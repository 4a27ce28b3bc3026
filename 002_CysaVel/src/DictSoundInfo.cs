/*
 * Loads sound_info.txt into a lookup from a string type to a resource id. Load builds the path and
 * gives DoParse to a DictFileReader; DoParse fills m_dict from each row's first two columns and
 * then reports the file name to the stored callback. GetModel reads m_dict, so it returns rows
 * only after that parse.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 音效表
/// </summary>
public class DictSoundInfo
{
    /// <summary>
    /// Keyed by the string in column 0 rather than by a number.
    /// </summary>
    private Dictionary<string,DictSoundInfo.Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    public DictSoundInfo() {
    }

    public Dictionary<string,DictSoundInfo.Model> Dict {
        get {
            return m_dict;
        }
    }

    /// <summary>
    /// Returns null if the table is not parsed, with an error logged, or if the type is unknown,
    /// with nothing logged.
    /// </summary>
    public DictSoundInfo.Model GetModel(string type)
    {
        if(m_dict == null)
        {
            Debug.LogError("DictSoundInfo m_dict Is Null");
            return null;
        }
        if(m_dict.ContainsKey(type))
        {
            return m_dict[type];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// The slash is added only when missing, giving "Dict/sound_info.txt" for both "Dict" and
    /// "Dict/".
    /// </summary>
    public void Load(string path,DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string tmpPath = path;
        if(!tmpPath.EndsWith("/")){
            tmpPath += "/";
        }
        tmpPath += GetFileName();

        DictFileReader fileReader = new DictFileReader(tmpPath,new DictFileReader.LoadFinishedCallBack(DoParse));
    }

    public string GetFileName()
    {
        return "sound_info.txt";
    }

    /// <summary>
    /// Each row needs at least two columns; a repeated type keeps the first row and logs the later
    /// one.
    /// </summary>
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<string,DictSoundInfo.Model>();
        while(true)
        {
            string[] strArray = fileReader.ReadRow();
            if(strArray == null || strArray.Length == 0)
                break;
            DictSoundInfo.Model model = new DictSoundInfo.Model();
            model.type = DictTypeConvert.ParseString(strArray[0]);
            model.res_id = DictTypeConvert.ParseInt(strArray[1]);
            if(!m_dict.ContainsKey(model.type))
            {
                m_dict.Add(model.type,model);
            }
            else{
                Debug.LogError("DictSoundInfo Parse:Same Key = " + model.type);
            }

        }
        if(m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }

    }


    [System.Serializable]
    public class Model{
        public string type;
        public int res_id;

        public virtual DictSoundInfo.Model Clone()
        {
            return base.MemberwiseClone () as DictSoundInfo.Model;
        }
    }
}
