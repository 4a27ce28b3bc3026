/*
 * Loads the hero_summon.txt table into an id-keyed dictionary and returns rows by id. Load builds
 * the file path and hands DoParse to a DictFileReader. DoParse reads rows until it gets a null or
 * empty one, turns each row into a Model, and then reports the file name through the stored
 * callback. Until DoParse has run, m_dict is null, so Dict returns null and GetModel logs an error
 * and returns null.
 */
using System.Collections.Generic;
using UnityEngine;

public class DictHeroSummon
{
    private Dictionary<int, Model> m_dict;
    /// <summary>
    /// Load stores this so that DoParse, which receives only the reader, can report when parsing is
    /// complete.
    /// </summary>
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    [System.Serializable]
    public class Model
    {
        public int id; // Id,int,0,(1 , -1)
        public int summonGoodsId; // 招募所需物品ID,int,0,(1 , -1)
        public int summonGoodsNum; // 招募所需物品数量,int,0,(1 , -1)
        public int summonGold; // 招募所需金币数量,int,0,(1 , -1)
        public int initLevel; // 招募武将初始等级,int,0,(1 , -1)
        public int initQuality; // 招募武将初始品质,int,0,(1 , -1)
        public int initStar; // 招募武将初始星级,int,0,(1 , -1)
        public int getHeroAniId; // 获得武将动画,int,0,(1 , -1)
        public string getHeroDecs; // 获得武将弹板文字,string,0,(1 , -1)

        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }
    }

    public DictHeroSummon()
    {
    }

    public Dictionary<int, Model> Dict
    {
        get { return m_dict; }
    }

    /// <summary>
    /// Returns the row for id, or null (the default of a class) when the table is not loaded or the
    /// id is absent, so callers must check for null.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictHeroSummon m_dict Is Null");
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
        // A separator is added only when it is missing, so "Config" and "Config/" both become
        // "Config/hero_summon.txt".
        if (filePath.EndsWith("/") == false)
        {
            filePath = filePath + "/";
        }
        filePath += GetFileName();
        DictFileReader dictFileReader = new DictFileReader(filePath, DoParse);
    }

    public string GetFileName()
    {
        return "hero_summon.txt";
    }

    void DoParse(DictFileReader fileReader)
    {
        // A fresh dictionary replaces any earlier one, so a second load drops every row from the
        // first.
        m_dict = new Dictionary<int, Model>();

        while (true)
        {
            string[] _cols = fileReader.ReadRow();
            // A null or empty row is the end of data and stops the loop.
            if (_cols == null || _cols.Length == 0)
            {
                break;
            }

            // Each row needs at least nine columns, read in a fixed order. Column 8 goes through
            // ParseTextString rather than ParseString.
            Model iModel = new Model();
            iModel.id = DictTypeConvert.ParseInt(_cols[0]);
            iModel.summonGoodsId = DictTypeConvert.ParseInt(_cols[1]);
            iModel.summonGoodsNum = DictTypeConvert.ParseInt(_cols[2]);
            iModel.summonGold = DictTypeConvert.ParseInt(_cols[3]);
            iModel.initLevel = DictTypeConvert.ParseInt(_cols[4]);
            iModel.initQuality = DictTypeConvert.ParseInt(_cols[5]);
            iModel.initStar = DictTypeConvert.ParseInt(_cols[6]);
            iModel.getHeroAniId = DictTypeConvert.ParseInt(_cols[7]);
            iModel.getHeroDecs = DictTypeConvert.ParseTextString(_cols[8]);
            // When an id repeats, the first row stays and later rows are only logged.
            if (!m_dict.ContainsKey(iModel.id))
            {
                m_dict.Add(iModel.id, iModel);
            }
            else
            {
                Debug.LogError("DictHeroSummon Parse:Same Key = " + iModel.id);
            }
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
}
