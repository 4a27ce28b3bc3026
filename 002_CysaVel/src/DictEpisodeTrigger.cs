/*
 * Reads the episode trigger table from episode_trigger.txt into a dictionary keyed by id, then
 * gives the episode id for a copy's start and end. Load builds the file path and hands DoParse to
 * a DictFileReader. DoParse fills m_dict and then reports the file name through the stored
 * callback. CheckLoad later splits the rows into two lookup caches keyed by param1, one for type 1
 * and one for type 2. Both GetEpisodeId methods call CheckLoad first, so m_dict must already be
 * filled before either is used.
 */
using System;
using System.Collections.Generic;

public class DictEpisodeTrigger 
{
    private Dictionary<int, Model> m_dict;
    
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    
    private Dictionary<int, Model> m_cacheFubenBegin;
    
    private Dictionary<int, Model> m_cacheFubenEnd;
    
    private bool m_loaded = false;

    public Dictionary<int, Model> Dict
    {
        get{ return m_dict; }
    }
     
    /// <summary>
    /// Returns null both when no table is loaded, which also logs an error, and when the id is
    /// absent, so callers can't tell the two cases apart from the result.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            UnityEngine.Debug.LogError("DictEpisodeTrigger m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        return null;
    }

    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        // "Data" and "Data/" both become "Data/episode_trigger.txt".
        if (!path.EndsWith("/"))
        {
            path += "/";
        }
        path += GetFileName();

        DictFileReader reader = new DictFileReader(path, DoParse);
    }

    public string GetFileName()
    {
        return "episode_trigger.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        // Each parse creates a fresh dictionary, so a second load drops earlier rows. Each row
        // needs at least six columns, or the indexing throws.
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] rowArr = fileReader.ReadRow();
            if (rowArr == null || rowArr.Length == 0)
            {
                break;
            }
            {
                Model model = new Model();
				model.id = DictTypeConvert.ParseInt(rowArr[0]);
				model.type = DictTypeConvert.ParseInt(rowArr[1]);
				model.epId = DictTypeConvert.ParseInt(rowArr[2]);
				model.param1 = DictTypeConvert.ParseInt(rowArr[3]);
				model.param2 = DictTypeConvert.ParseInt(rowArr[4]);
				model.param3 = DictTypeConvert.ParseInt(rowArr[5]);
                // When an id repeats, the first row is kept and later ones are only logged.
                if (!m_dict.ContainsKey(model.id))
                {
                    m_dict.Add(model.id, model);
                }
                else
                {
                    UnityEngine.Debug.LogError("DictEpisodeTrigger Parse:Same Key = " + model.id);
                }
            }
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }

    public void CheckLoad()
    {
        if (m_loaded)
        {
            return;
        }
        // The caches are built once per instance. m_loaded turns true only after the loop, so if
        // Add throws because two rows of the same type share a param1, the next call starts over.
        // Rows of any other type are left out of both caches.
        m_cacheFubenBegin = new Dictionary<int, Model>();
        m_cacheFubenEnd = new Dictionary<int, Model>();
        foreach (Model temp in m_dict.Values)
        {
            switch(temp.type)
            {
                case 1:
                    m_cacheFubenBegin.Add(temp.param1, temp);
                    break;
                case 2:
                    m_cacheFubenEnd.Add(temp.param1, temp);
                    break;
            }
        }
        m_loaded = true;
    }

    public int GetEpisodeIdOnFubenBegin(int copyId)
    {
        CheckLoad();
        // -1 means no type 1 row has this copy id in param1. For example, a row with type 1,
        // param1 1001 and epId 5 gives 5 for 1001 and -1 for 1002.
        int episodeId = -1;
        if (m_cacheFubenBegin.ContainsKey(copyId))
        {
            
            episodeId = m_cacheFubenBegin[copyId].epId;
        }
        return episodeId;
    }

    public int GetEpisodeIdOnFubenEnd(int copyId)
    {
        CheckLoad();
        int episodeId = -1;
        if (m_cacheFubenEnd.ContainsKey(copyId))
        {
            
            episodeId = m_cacheFubenEnd[copyId].epId;
        }
        return episodeId;
    }

    [Serializable]
    public class Model
    {
		public int id;
		public int type;
		public int epId;
		public int param1;
		public int param2;
		public int param3;
        
        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }
    }
}
