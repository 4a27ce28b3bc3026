/*
 * Reads fuben_chapter_box_type.txt into a dictionary of chapter boxes keyed by chapterBoxId. Each
 * box is tied to a chapter and has a star count, a position and a description. Load passes DoParse
 * to a DictFileReader. DoParse fills m_dict and then reports the file name through the callback
 * saved by Load. GetList collects one chapter's boxes sorted by star count and caches that list
 * per chapter.
 */
using System;
using System.Collections.Generic;

public class DictFubenChapterBoxType 
{
    private Dictionary<int, Model> m_dict;
    
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;


    public Dictionary<int, Model> Dict
    {
        get{ return m_dict; }
    }
     
    /// <summary>
    /// Returns null both for an unparsed table, which logs an error, and for an unknown box id.
    /// </summary>
    public Model GetModel(int chapterBoxId)
    {
        if (m_dict == null)
        {
            UnityEngine.Debug.LogError("DictFubenChapterBoxType m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(chapterBoxId))
        {
            return m_dict[chapterBoxId];
        }
        return null;
    }

    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        if (!path.EndsWith("/"))
        {
            path += "/";
        }
        path += GetFileName();

        DictFileReader reader = new DictFileReader(path, DoParse);
    }

    public string GetFileName()
    {
        return "fuben_chapter_box_type.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        // The dictionary is replaced on each parse. Rows need five columns, and the first null or
        // empty row stops the loop. Duplicate box ids keep the first row and log the rest.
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
				model.chapterBoxId = DictTypeConvert.ParseInt(rowArr[0]);
				model.chapterId = DictTypeConvert.ParseInt(rowArr[1]);
				model.starNum = DictTypeConvert.ParseInt(rowArr[2]);
				model.boxPos = DictTypeConvert.ParseInt(rowArr[3]);
				model.boxDesc = DictTypeConvert.ParseTextString(rowArr[4], null);
                if (!m_dict.ContainsKey(model.chapterBoxId))
                {
                    m_dict.Add(model.chapterBoxId, model);
                }
                else
                {
                    UnityEngine.Debug.LogError("DictFubenChapterBoxType Parse:Same Key = " + model.chapterBoxId);
                }
            }
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
    
    private Dictionary<int, List<Model>> m_chaperId_list;
    public List<Model> GetList(int chapterId)
    {
        if (m_chaperId_list == null)
        {
            m_chaperId_list = new Dictionary<int, List<Model>>();
        }
        int key = chapterId;
        if (m_chaperId_list.ContainsKey(key))
        {
            return m_chaperId_list[key];
        }
        List<Model> temp_list = new List<Model>();
        foreach(Model modle in Dict.Values)
        {
            if(modle.chapterId == chapterId)
            {
                temp_list.Add(modle);
            }
        }
        // Sorts ascending by starNum: boxes needing 30, 10 and 20 stars come out as 10, 20, 30.
        // List.Sort is not stable, so boxes with equal star counts have no fixed order.
        temp_list.Sort(delegate(Model model1, Model model2){
            return model1.starNum - model2.starNum;
        });
        // The sorted list is cached and returned as the same object on later calls for this
        // chapter.
        m_chaperId_list.Add(key, temp_list);
        return temp_list;
    }

    [Serializable]
    public class Model
    {
		public int chapterBoxId;
		public int chapterId;
		public int starNum;
		public int boxPos;
		public string boxDesc;
        
        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }
    }
}
