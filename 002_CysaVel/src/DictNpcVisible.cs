/*
 * Loads npc_visible.txt, where each row links an NPC id to the task id and state that make it
 * appear and the task id and state that make it disappear, and returns rows by id. Load and
 * DoParse follow the same path-building, row-parsing and callback steps as the other table
 * loaders. GetModel returns null before loading or for an unknown id.
 */
using System.Collections.Generic;
using UnityEngine;

public class DictNpcVisible
{
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    [System.Serializable]
    public class Model
    {
        public int id; // Id,int,0,(1 , -1)
        public int npcId; // NPCID 0为主角,int,0,(1 , -1)
        public int aprTaskId; // 出现任务Id,int,0,(1 , -1)
        public int aprTaskState; // 出现任务状态 0等待接 1进行中 2已完成,int,0,(1 , -1)
        public int dspTaskId; // 消失任务Id,int,0,(1 , -1)
        public int dspTaskState; // 消失任务状态 0等待接 1进行中 2已完成,int,0,(1 , -1)

        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }
    }

    public DictNpcVisible()
    {
    }

    public Dictionary<int, Model> Dict
    {
        get { return m_dict; }
    }

    /// <summary>
    /// The key is the row id, not npcId, so several rows can refer to the same NPC.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictNpcVisible m_dict Is Null");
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
        return "npc_visible.txt";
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

            // Six int columns, read in a fixed order, so each row needs at least six entries.
            Model iModel = new Model();
            iModel.id = DictTypeConvert.ParseInt(_cols[0]);
            iModel.npcId = DictTypeConvert.ParseInt(_cols[1]);
            iModel.aprTaskId = DictTypeConvert.ParseInt(_cols[2]);
            iModel.aprTaskState = DictTypeConvert.ParseInt(_cols[3]);
            iModel.dspTaskId = DictTypeConvert.ParseInt(_cols[4]);
            iModel.dspTaskState = DictTypeConvert.ParseInt(_cols[5]);
            // A repeated id keeps the first row and only logs the later ones.
            if (!m_dict.ContainsKey(iModel.id))
            {
                m_dict.Add(iModel.id, iModel);
            }
            else
            {
                Debug.LogError("DictNpcVisible Parse:Same Key = " + iModel.id);
            }
        }
        // Reports completion with the file name after every row is stored.
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
}
