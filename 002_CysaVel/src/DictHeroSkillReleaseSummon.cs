/*
 * Loads the hero skill release summon table into m_dict keyed by heroSRSummonID. Load builds the
 * file path and passes DoParse to a DictFileReader. DoParse converts each row, then reports the
 * file name through the stored callback. Three of the columns are parsed into integer lists and
 * one into a double.
 */
using System.Collections.Generic;
using UnityEngine;

public class DictHeroSkillReleaseSummon
{
    [System.Serializable]
    public class Model
    {
	    public int heroSRSummonID;
	    public int heroID;//英雄ID(注意,这要是专属召唤师的哦)
	    public List<int> ai_fun_ids;
	    public int commonMonsterID;
	    public List<int> cbcIDs;//战斗buff配置表IDs
        //召唤出来的英雄体内含有的技能ID组（最大数量请与AI中执行动作Execute_SummonSkill数量匹配）
	    public List<int> commonMonsterSkillID;
	    public double liftTime;//召唤物存在时间

        public virtual Model Clone()
        {
            // MemberwiseClone copies the list references, so ai_fun_ids, cbcIDs and
            // commonMonsterSkillID are shared between the clone and the original. Changing one
            // list changes both.
            return MemberwiseClone() as Model;
        }
    }

    private Dictionary<int, Model> m_dict;
    public Dictionary<int, Model> Dict { get { return m_dict; } }
    
    /// <summary>
    /// Returns null with a logged error before parsing, and null without a log for an unknown key.
    /// </summary>
    public Model GetModel(int heroSRSummonID)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictHeroSkillReleaseSummon m_dict Is Null");
            return null;
        }
        else
        {
            if (m_dict.ContainsKey(heroSRSummonID))
                return m_dict[heroSRSummonID];

            return null;
        }
    }
    
    DictString_LoadFinishedCallBack m_loadFinishedCallBack = null;
    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;

        // A trailing slash is added only when missing; for example, "Cfg" becomes
        // "Cfg/hero_skill_release_summon.txt".
        string filePath = path;
        if (!filePath.EndsWith("/"))
            filePath += "/";
        filePath += GetFileName();

        DictFileReader fileReader = new DictFileReader(filePath, DoParse);
    }

    public string GetFileName()
    {
        return "hero_skill_release_summon.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] rowData = fileReader.ReadRow();
            // A null or empty row ends parsing; other rows need at least seven columns, indices 0
            // to 6.
            if (rowData == null ||
                rowData.Length == 0)
                break;
            
            Model model = new Model();
	        model.heroSRSummonID = DictTypeConvert.ParseInt(rowData[0]);
	        model.heroID = DictTypeConvert.ParseInt(rowData[1]);
	        // Columns 2, 4 and 5 hold integer lists in whatever format
	        // DictTypeConvert.ParseArrayInt accepts.
	        model.ai_fun_ids = DictTypeConvert.ParseArrayInt(rowData[2]);
	        model.commonMonsterID = DictTypeConvert.ParseInt(rowData[3]);
	        model.cbcIDs = DictTypeConvert.ParseArrayInt(rowData[4]);
	        model.commonMonsterSkillID = DictTypeConvert.ParseArrayInt(rowData[5]);
	        model.liftTime = DictTypeConvert.ParseDouble(rowData[6]);

            // The first row for a key wins; repeats are logged and dropped.
            if (!m_dict.ContainsKey(model.heroSRSummonID))
                m_dict.Add(model.heroSRSummonID, model);
            else
                Debug.LogError("DictHeroSkillReleaseSummon Parse:Same Key = " + model.heroSRSummonID);
        }

        if (m_loadFinishedCallBack != null)
            m_loadFinishedCallBack(GetFileName());
    }

    public List<Model> GetList_releaseId(int releaseId)
    {
        if (m_cache_dict == null)
            InitCache();

        if (m_cache_dict.ContainsKey(releaseId))
            return m_cache_dict[releaseId];
        else
            return new List<Model>();
    }

    Dictionary<int, List<Model>> m_cache_dict = null;
    public void InitCache()
    {
        if (m_cache_dict == null)
            m_cache_dict = new Dictionary<int, List<Model>>();
    }
}
