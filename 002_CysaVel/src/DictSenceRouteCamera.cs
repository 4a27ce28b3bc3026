/*
 * Loads sence_route_camera.txt into a lookup of route-camera rows keyed by id, and groups the rows
 * by scene for list queries. Load composes the path and passes DoParse to a DictFileReader, which
 * hands the reader back for row-by-row parsing; the stored callback then gets the file name. The
 * grouping in m_senceRouteCamera_dict is built by InitCacheBySenceId, which GetListBySenceId calls
 * on first use, so both need the table to be parsed first.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 场景巡检摄像机
/// </summary>
public class DictSenceRouteCamera
{
    private Dictionary<int,DictSenceRouteCamera.Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    /// <summary>
    /// Scene id to camera rows; null until InitCacheBySenceId runs.
    /// </summary>
    private Dictionary<int,List<Model>> m_senceRouteCamera_dict;

    public DictSenceRouteCamera() {
    }

    public Dictionary<int,DictSenceRouteCamera.Model> Dict {
        get {
            return m_dict;
        }
    }

    /// <summary>
    /// Null when the table is not parsed (logged) or the id is missing (silent).
    /// </summary>
    public DictSenceRouteCamera.Model GetModel(int id)
    {
        if(m_dict == null)
        {
            Debug.LogError("DictSenceRouteCamera m_dict Is Null");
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
        return "sence_route_camera.txt";
    }

    /// <summary>
    /// Each row needs at least four columns; a repeated id keeps the first row and logs the later
    /// one.
    /// </summary>
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int,DictSenceRouteCamera.Model>();
        while(true)
        {
            string[] strArray = fileReader.ReadRow();
            if(strArray == null || strArray.Length == 0)
                break;
            DictSenceRouteCamera.Model model = new DictSenceRouteCamera.Model();
            model.id = DictTypeConvert.ParseInt(strArray[0]);
            model.sence_id = DictTypeConvert.ParseInt(strArray[1]);
            model.position_id = DictTypeConvert.ParseInt(strArray[2]);
            model.radius = DictTypeConvert.ParseDouble(strArray[3]);
            if(!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id,model);
            }
            else{
                Debug.LogError("DictSenceRouteCamera Parse:Same Key = " + model.id);
            }

        }
        if(m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }

    }

    /// <summary>
    /// Rebuilds the whole grouping on each call. Rows with sence_id 3, 3 and 8 give two lists: one
    /// holding two rows under 3 and one holding one row under 8.
    /// </summary>
    public void InitCacheBySenceId()
    {
        m_senceRouteCamera_dict = new Dictionary<int, List<Model>>();
        foreach (var item in Dict.Values)
        {
            if(!m_senceRouteCamera_dict.ContainsKey(item.sence_id))
            {
                m_senceRouteCamera_dict[item.sence_id] = new List<Model>();
            }
            m_senceRouteCamera_dict[item.sence_id].Add(item);
        }
    }

    /// <summary>
    /// A scene with no rows gets a new empty list on each call; that empty list is not added to the
    /// cache.
    /// </summary>
    public List<Model> GetListBySenceId(int seneceId)
    {
        if(m_senceRouteCamera_dict == null)
        {
            InitCacheBySenceId();
        }
        if(m_senceRouteCamera_dict.ContainsKey(seneceId))
        {
            return m_senceRouteCamera_dict[seneceId];
        }else
        {
            return new List<Model>();
        }
    }


    [System.Serializable]
    public class Model{
        public int id;
        public int sence_id;
        public int position_id;
        public double radius;

        /// <summary>
        /// Shallow copy; all fields are numbers, so the clone is independent of the original.
        /// </summary>
        public virtual DictSenceRouteCamera.Model Clone()
        {
            return base.MemberwiseClone () as DictSenceRouteCamera.Model;
        }
    }
}
