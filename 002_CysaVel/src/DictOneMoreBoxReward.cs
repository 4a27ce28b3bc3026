/*
 * Loads one_more_box_reward.txt into an id-keyed table. Each row names a box goods id and one
 * reward given as a class id, an object id and an amount. Load builds the path and hands DoParse
 * to a DictFileReader. DoParse parses five int columns per row and reports the file name through
 * the stored callback once all rows are in. The table is keyed by id only, so finding all rewards
 * for one boxGoodsId means scanning Dict.
 */
using System.Collections.Generic;
using UnityEngine;

public class DictOneMoreBoxReward
{
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    [System.Serializable]
    public class Model
    {
        public int id; // ID,int,0,(1 , -1)
        public int boxGoodsId; // 宝箱物品ID,int,0,(1 , -1)
        public int classId; // 物品类型ID,int,0,(1 , -1)
        public int objId; // 物品对象ID,int,0,(1 , -1)
        public int valNum; // 对象数量,int,0,(1 , -1)

        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }
    }

    public DictOneMoreBoxReward()
    {
    }

    public Dictionary<int, Model> Dict
    {
        get { return m_dict; }
    }

    /// <summary>
    /// Returns null before loading or for an unknown id.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictOneMoreBoxReward m_dict Is Null");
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
        return "one_more_box_reward.txt";
    }

    void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();

        while (true)
        {
            string[] _cols = fileReader.ReadRow();
            if (_cols == null || _cols.Length == 0)
            {
                break;
            }

            // Every row needs five columns, and all of them are parsed as int.
            Model iModel = new Model();
            iModel.id = DictTypeConvert.ParseInt(_cols[0]);
            iModel.boxGoodsId = DictTypeConvert.ParseInt(_cols[1]);
            iModel.classId = DictTypeConvert.ParseInt(_cols[2]);
            iModel.objId = DictTypeConvert.ParseInt(_cols[3]);
            iModel.valNum = DictTypeConvert.ParseInt(_cols[4]);
            // Because the key is id rather than boxGoodsId, several rows may share the same box.
            // Only a repeated id is rejected and logged.
            if (!m_dict.ContainsKey(iModel.id))
            {
                m_dict.Add(iModel.id, iModel);
            }
            else
            {
                Debug.LogError("DictOneMoreBoxReward Parse:Same Key = " + iModel.id);
            }
        }
        // Reports the file name once the whole table is stored.
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
}
