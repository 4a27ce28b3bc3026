/*
 * Loads mesh_animation.txt, whose rows tie a model name and an animation name to a list of key
 * frame times, and offers lookup by id or by the model and animation name pair. DoParse fills
 * m_dict by id. On first use, the Cache property regroups the same Model objects into a model-name
 * to animation-name dictionary. GetAllModels, ContainsModel and GetByIndex all go through Cache,
 * so the table must be loaded before any of them is called.
 */
using System.Collections.Generic;
using UnityEngine;

public class DictMeshAnimation
{
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    [System.Serializable]
    public class Model
    {
        public int id; // ID,Int,0,(1 , -1)
        public string modelName; // 模型名称,String,0,(1 , -1)
        public string animName; // 动作名称,String,0,(1 , -1)
        public List<double> keyFrame; // 关键帧,ArrayDouble,0,(1 , -1)

        public virtual Model Clone()
        {
            // This is a shallow copy, so the clone shares the same keyFrame list with the
            // original.
            return this.MemberwiseClone() as Model;
        }
    }

    public DictMeshAnimation()
    {
    }

    public Dictionary<int, Model> Dict
    {
        get { return m_dict; }
    }

    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictMeshAnimation m_dict Is Null");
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
        return "mesh_animation.txt";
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

            Model iModel = new Model();
            iModel.id = DictTypeConvert.ParseInt(_cols[0]);
            iModel.modelName = DictTypeConvert.ParseString(_cols[1]);
            iModel.animName = DictTypeConvert.ParseString(_cols[2]);
            // ParseArrayDouble turns the fourth column into the key frame list.
            iModel.keyFrame = DictTypeConvert.ParseArrayDouble(_cols[3]);
            if (!m_dict.ContainsKey(iModel.id))
            {
                m_dict.Add(iModel.id, iModel);
            }
            else
            {
                Debug.LogError("DictMeshAnimation Parse:Same Key = " + iModel.id);
            }
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }

    /// <summary>
    /// Two-level index built from Dict. It stays null until Cache is first read.
    /// </summary>
    private Dictionary<string, Dictionary<string, Model>> cache;

    private Dictionary<string, Dictionary<string, Model>> Cache
    {
        get
        {
            // Built once from whatever Dict holds at that moment. If Dict is still null, the
            // foreach throws.
            if (cache == null)
            {
                cache = new Dictionary<string, Dictionary<string, Model>>();
                foreach (var item in Dict)
                {
                    var model = item.Value;
                    if (!cache.ContainsKey(model.modelName))
                        cache.Add(model.modelName, new Dictionary<string, Model>());
                    // Uses indexer assignment, so a later row with the same model and animation
                    // name replaces the earlier one. For example, rows 5 and 9 that are both
                    // ("hero", "run") leave only row 9.
                    cache[model.modelName][model.animName] = model;
                }
            }
            return cache;
        }
    }

    public List<string> GetAllModels()
    {
        var list = new List<string>();
        // Copies the keys into a new list, so callers can change the result without touching the
        // cache.
        list.AddRange(Cache.Keys);
        return list;
    }

    public bool ContainsModel(string modelName)
    {
        return Cache.ContainsKey(modelName);
    }

    /// <summary>
    /// Returns null when either the model or its animation is absent.
    /// </summary>
    public Model GetByIndex(string modelName, string animName)
    {
        if (!Cache.ContainsKey(modelName))
            return null;

        if (!Cache[modelName].ContainsKey(animName))
            return null;

        return Cache[modelName][animName];
    }
}
