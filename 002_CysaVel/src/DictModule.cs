/*
 * Loads module.txt into an id-keyed table describing each module: display texts, opening
 * requirements such as player level, copy and task ids, and icon settings. Load builds the path
 * and hands DoParse to a DictFileReader. DoParse parses fourteen columns per row, keeps the first
 * row for each id, and then reports the file name through the stored callback. Lookups return null
 * until that parse has run.
 */
using System.Collections.Generic;
using UnityEngine;

public class DictModule
{
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    [System.Serializable]
    public class Model
    {
        public int id; // ID,int,0,(1 , -1)
        public string name; // 名字,string,0,(1 , -1)
        public string dropDesc; // TIPS用的界面描述,string,0,(1 , -1)
        public int functionClose; // 平台是否开启 1开启0关闭,int,0,(1 , -1)
        public int needPlayerLevel; // 需要玩家等级,int,0,(1 , -1)
        public int testId; // 需要测试服务器ID,int,0,(1 , -1)
        public int needCopyId; // 需要已完成副本,int,0,(1 , -1)
        public List<int> needFinishedTaskId; // 需要已完成任务,ArrayInt,0,(1 , -1)
        public string moduleName; // 模块名称,string,0,(1 , -1)
        public int isTexture; // 图标类型,int,0,(1 , -1)
        public string iconName; // 图标名称,string,0,(1 , -1)
        public string moveName; // 图标播放动画,string,0,(1 , -1)
        public int isExpModule; // 特性模块,int,0,(1 , -1)
        public string expModuleIcon; // 特性模块icon图名字,string,0,(1 , -1)

        public virtual Model Clone()
        {
            // This is a shallow copy, so the clone and the original share the needFinishedTaskId
            // list.
            return this.MemberwiseClone() as Model;
        }
    }

    public DictModule()
    {
    }

    public Dictionary<int, Model> Dict
    {
        get { return m_dict; }
    }

    /// <summary>
    /// Returns null before loading or for an id that is not in the table.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictModule m_dict Is Null");
            return default(Model);
        }

        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }

        return default(Model);
    }


    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string filePath = path;
        if (filePath.EndsWith("/") == false)
        {
            filePath = filePath + "/";
        }
        filePath += GetFileName();
        DictFileReader dictFileReader = new DictFileReader(filePath, DoParse);
    }

    public string GetFileName()
    {
        return "module.txt";
    }

    void DoParse(DictFileReader fileReader)
    {
        // A new dictionary each time, so reloading discards the previous rows.
        m_dict = new Dictionary<int, Model>();

        while (true)
        {
            string[] _cols = fileReader.ReadRow();
            if (_cols == null || _cols.Length == 0)
            {
                break;
            }

            Model iModel = new Model();
            // Rows need fourteen columns. name and dropDesc use ParseTextString, while moduleName
            // and the icon fields use ParseString.
            iModel.id = DictTypeConvert.ParseInt(_cols[0]);
            iModel.name = DictTypeConvert.ParseTextString(_cols[1]);
            iModel.dropDesc = DictTypeConvert.ParseTextString(_cols[2]);
            iModel.functionClose = DictTypeConvert.ParseInt(_cols[3]);
            iModel.needPlayerLevel = DictTypeConvert.ParseInt(_cols[4]);
            iModel.testId = DictTypeConvert.ParseInt(_cols[5]);
            iModel.needCopyId = DictTypeConvert.ParseInt(_cols[6]);
            // Column 7 becomes a list of task ids through ParseArrayInt.
            iModel.needFinishedTaskId = DictTypeConvert.ParseArrayInt(_cols[7]);
            iModel.moduleName = DictTypeConvert.ParseString(_cols[8]);
            iModel.isTexture = DictTypeConvert.ParseInt(_cols[9]);
            iModel.iconName = DictTypeConvert.ParseString(_cols[10]);
            iModel.moveName = DictTypeConvert.ParseString(_cols[11]);
            iModel.isExpModule = DictTypeConvert.ParseInt(_cols[12]);
            iModel.expModuleIcon = DictTypeConvert.ParseString(_cols[13]);
            // A repeated id keeps the first row and logs the later one.
            if (!m_dict.ContainsKey(iModel.id))
            {
                m_dict.Add(iModel.id, iModel);
            }
            else
            {
                Debug.LogError("DictModule Parse:Same Key = " + iModel.id);
            }
        }
        // Called once, after the whole file has been read, with this table's file name.
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
}
