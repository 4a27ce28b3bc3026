/*
 * Loads obstacle.txt into a table keyed by obstacle_id, holding each obstacle's size, animation
 * names and animation times. Load builds the path and hands DoParse to a DictFileReader. DoParse
 * parses nine columns per row and then calls the stored callback with the file name. GetModel
 * returns null until then, or for an unknown id.
 */
using System.Collections.Generic;
using UnityEngine;

public class DictObstacle
{
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    [System.Serializable]
    public class Model
    {
        public int obstacle_id; // 障碍ID,Int,0,(1 , -1)
        public double length; // 障碍长度,Double,0,(1 , -1)
        public double width; // 障碍宽度,Double,0,(1 , -1)
        public string open_idle; // 开启障碍待机动作名,String,0,(1 , -1)
        public string close_idle; // 关闭障碍待机动作名,String,0,(1 , -1)
        public string open; // 开启障碍阻挡动作名,String,0,(1 , -1)
        public string close; // 开启障碍放下动作名,String,0,(1 , -1)
        public double openTime; // 开启障碍动作时间,Double,0,(1 , -1)
        public double closeTiem; // 关闭障碍动作时间,Double,0,(1 , -1)

        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }
    }

    public DictObstacle()
    {
    }

    public Dictionary<int, Model> Dict
    {
        get { return m_dict; }
    }

    /// <summary>
    /// The key is obstacle_id, taken from column 0 of each row.
    /// </summary>
    public Model GetModel(int obstacle_id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictObstacle m_dict Is Null");
            return default(Model);
        }

        if (m_dict.ContainsKey(obstacle_id))
        {
            return m_dict[obstacle_id];
        }

        return default(Model);
    }


    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string filePath = path;
        if (filePath.EndsWith("/") == false)
        {
            // For example, "Cfg" becomes "Cfg/obstacle.txt".
            filePath = filePath + "/";
        }
        filePath += GetFileName();
        DictFileReader dictFileReader = new DictFileReader(filePath, DoParse);
    }

    public string GetFileName()
    {
        return "obstacle.txt";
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

            // Columns 1, 2, 7 and 8 are parsed as double and columns 3 to 6 as strings. A row with
            // fewer than nine columns throws when it is indexed.
            Model iModel = new Model();
            iModel.obstacle_id = DictTypeConvert.ParseInt(_cols[0]);
            iModel.length = DictTypeConvert.ParseDouble(_cols[1]);
            iModel.width = DictTypeConvert.ParseDouble(_cols[2]);
            iModel.open_idle = DictTypeConvert.ParseString(_cols[3]);
            iModel.close_idle = DictTypeConvert.ParseString(_cols[4]);
            iModel.open = DictTypeConvert.ParseString(_cols[5]);
            iModel.close = DictTypeConvert.ParseString(_cols[6]);
            iModel.openTime = DictTypeConvert.ParseDouble(_cols[7]);
            iModel.closeTiem = DictTypeConvert.ParseDouble(_cols[8]);
            // A repeated obstacle_id keeps the first row and logs the later ones.
            if (!m_dict.ContainsKey(iModel.obstacle_id))
            {
                m_dict.Add(iModel.obstacle_id, iModel);
            }
            else
            {
                Debug.LogError("DictObstacle Parse:Same Key = " + iModel.obstacle_id);
            }
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
}
