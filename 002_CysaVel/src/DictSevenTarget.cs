/*
 * Loads seven_target.txt into a lookup of target rows keyed by id. Load builds the path and gives
 * DoParse to a DictFileReader; DoParse reads rows until the first null or empty one, fills m_dict,
 * and then reports the file name to the stored callback. GetModel reads m_dict, so it returns rows
 * only after that parse.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 七日目标
/// </summary>
public class DictSevenTarget
{
    private Dictionary<int,DictSevenTarget.Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    public DictSevenTarget() {
    }

    public Dictionary<int,DictSevenTarget.Model> Dict {
        get {
            return m_dict;
        }
    }

    /// <summary>
    /// Returns null if the table is not parsed, with an error logged, or if the id is unknown, with
    /// nothing logged.
    /// </summary>
    public DictSevenTarget.Model GetModel(int id)
    {
        if(m_dict == null)
        {
            Debug.LogError("DictSevenTarget m_dict Is Null");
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
    /// "Dict" and "Dict/" both become "Dict/seven_target.txt", since the slash is added only when
    /// missing.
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
        return "seven_target.txt";
    }

    /// <summary>
    /// Each row needs at least eight columns read by position; a repeated id keeps the first row
    /// and logs the later one.
    /// </summary>
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int,DictSevenTarget.Model>();
        while(true)
        {
            string[] strArray = fileReader.ReadRow();
            if(strArray == null || strArray.Length == 0)
                break;
            DictSevenTarget.Model model = new DictSevenTarget.Model();
            model.id = DictTypeConvert.ParseInt(strArray[0]);
            model.openDay = DictTypeConvert.ParseInt(strArray[1]);
            model.targetType = DictTypeConvert.ParseInt(strArray[2]);
            model.target1 = DictTypeConvert.ParseInt(strArray[3]);
            model.target2 = DictTypeConvert.ParseInt(strArray[4]);
            model.target3 = DictTypeConvert.ParseInt(strArray[5]);
            model.reward = DictTypeConvert.ParseString(strArray[6]);
            // desc goes through ParseTextString with a null second argument, unlike reward, which
            // uses ParseString.
            model.desc = DictTypeConvert.ParseTextString(strArray[7],null);
            if(!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id,model);
            }
            else{
                Debug.LogError("DictSevenTarget Parse:Same Key = " + model.id);
            }

        }
        // The callback receives the file name, so one handler can tell which table finished.
        if(m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }

    }


    [System.Serializable]
    public class Model{
        public int id;
        public int openDay;
        public int targetType;
        public int target1;
        public int target2;
        public int target3;
        public string reward;
        public string desc;

        /// <summary>
        /// Shallow copy; the fields are numbers and strings, so changing a field on the clone
        /// leaves the original's field as it was.
        /// </summary>
        public virtual DictSevenTarget.Model Clone()
        {
            return base.MemberwiseClone () as DictSevenTarget.Model;
        }
    }
}
