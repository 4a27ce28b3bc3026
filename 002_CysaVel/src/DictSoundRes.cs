/*
 * Loads sound_res.txt into a lookup of sound resource rows keyed by id. Load builds the path and
 * gives DoParse to a DictFileReader; DoParse fills m_dict and then invokes the stored callback
 * with the file name if one was given. GetModel reads m_dict, so it returns rows only after that
 * parse.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 音效资源
/// </summary>
public class DictSoundRes
{
    private Dictionary<int,DictSoundRes.Model> m_dict;
    /// <summary>
    /// May be null, because Load's callback argument is optional here.
    /// </summary>
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    public DictSoundRes() {
    }

    public Dictionary<int,DictSoundRes.Model> Dict {
        get {
            return m_dict;
        }
    }

    /// <summary>
    /// Null for an unparsed table (logged) or an unknown id (silent).
    /// </summary>
    public DictSoundRes.Model GetModel(int id)
    {
        if(m_dict == null)
        {
            Debug.LogError("DictSoundRes m_dict Is Null");
            return null;
        }
        if(m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// The callback defaults to null, and then DoParse just skips the notification. The path is
    /// "Dict/sound_res.txt" for both "Dict" and "Dict/".
    /// </summary>
    public void Load(string path,DictString_LoadFinishedCallBack callBack = null)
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
        return "sound_res.txt";
    }

    /// <summary>
    /// Each row needs at least six columns read by position; a repeated id keeps the first row and
    /// logs the later one.
    /// </summary>
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int,DictSoundRes.Model>();
        while(true)
        {
            string[] strArray = fileReader.ReadRow();
            if(strArray == null || strArray.Length == 0)
                break;
            DictSoundRes.Model model = new DictSoundRes.Model();
            model.id = DictTypeConvert.ParseInt(strArray[0]);
            model.heroId = DictTypeConvert.ParseInt(strArray[1]);
            model.url = DictTypeConvert.ParseString(strArray[2]);
            model.duration = DictTypeConvert.ParseDouble(strArray[3]);
            model.isLoop = DictTypeConvert.ParseInt(strArray[4]);
            model.volume = DictTypeConvert.ParseDouble(strArray[5]);
            if(!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id,model);
            }
            else{
                Debug.LogError("DictSoundRes Parse:Same Key = " + model.id);
            }

        }
        if(m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }

    }


    [System.Serializable]
    public class Model{
        public int id;
        public int heroId;
        public string url;
        public double duration;
        public int isLoop;
        public double volume;

        /// <summary>
        /// Shallow copy; the fields are numbers and a string, so field changes on the clone stay on
        /// the clone.
        /// </summary>
        public virtual DictSoundRes.Model Clone()
        {
            return base.MemberwiseClone () as DictSoundRes.Model;
        }
    }
}
