/*
 * Loads tab-separated enemy rows for a copy table into Model records keyed by id and groups them
 * on demand. Load picks one file from the index, or both copy_enemy_90001.txt and
 * copy_enemy_90002.txt when the index is "90002", and passes DoParse to a DictFileReader. DoParse
 * fills m_dict and then invokes the callback stored by Load. GetModel looks up single rows.
 * GetList_enemy and GetList_order_enemy scan Dict once per key and cache the resulting lists. The
 * shared Instance is created on first access and discarded by Release.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

// this is 'copy_enemy_{key}.txt' mapping db,with text id and descrip
public class DictCopyEnemyManager
{
	#region SINGLETON PATTERN
	private static DictCopyEnemyManager m_instance;
	
	public DictCopyEnemyManager()
	{
	}
	
	public static DictCopyEnemyManager Instance
	{
		get 
		{
			if (m_instance == null)
			{
				m_instance = new DictCopyEnemyManager();
			}
			
			return m_instance;
		}
	}
	
	public static void Release()
	{
		if (m_instance != null)
		{
			m_instance.Destory();
		}
		
		m_instance = null;
	}
	#endregion
	
	/// <summary>
	/// Load sets this once the file name is accepted; GetModel uses it only to name the table in
	/// its warning.
	/// </summary>
	string m_index;
	
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	private readonly char[] m_splitChars = new char[] { '\t' };
	
	private Dictionary<int, Model> m_dict;
	public Dictionary<int, Model> Dict
	{
		get
		{
			return m_dict;
		}
	}
	
	private Dictionary<int, string> m_lineDict = new Dictionary<int, string>();
	public Dictionary<int, string> LineDict
	{
		get
		{
			return m_lineDict;
		}
	}

	private void Init()
	{
	}

	private void Destory()
	{
	}

	public Model GetModel(int id)
	{
		// Before any Load the table is null. The warning names the file, so index "12" logs
		// "copy_enemy_12 m_dict Is Null", and null is returned.
		if (m_dict == null)
		{
			if (m_index == string.Empty || m_index == null)
			{
				Debug.LogWarning("DictCopyEnemy m_dict Is Null");
			}
			else
			{
				Debug.LogWarning("copy_enemy_" + m_index + " m_dict Is Null");
			}			
            return null;
		}
		if (m_dict.ContainsKey(id))
		{
			return m_dict[id];
		}
		return null;
	}
    
    private string GetFileName(string index)
    {
        return string.Format("copy_enemy_{0}{1}", index, ".txt");
    }
    
    private StringBuilder m_keySB = new StringBuilder();
    private string m_curloadFile = "-1";
    /// <summary>
    /// The callback and text flag are stored before the duplicate check. Repeating the last index
    /// therefore swaps them in without reparsing and without invoking the callback.
    /// </summary>
    public void Load(string index, DictString_LoadFinishedCallBack callBack, bool needParseTextStr = true)
    {
        //不加载同一个表
        m_needParseTextStr = needParseTextStr;
        m_loadFinishedCallBack = callBack;
        string fileName = GetFileName(index);
        // m_curloadFile starts at "-1", so the first call always proceeds.
        if(m_curloadFile != fileName)
        {
            m_curloadFile = fileName;
        }
        else
        {
            return;
        }
        
        if (m_keySB != null)
        {
            m_keySB.Remove(0, m_keySB.Length);
        }
        m_index = index;
        
        m_keySB.Append("Dict/");
        if (!m_keySB.ToString().EndsWith("/"))
        {
            m_keySB.Append("/");
        }
        if (index != string.Empty)
        {
            m_keySB.Append(fileName);
        }
        else
        {
            m_keySB.Append("copy_enemy.txt");
        }
        
        // Each accepted load creates a fresh table. Lists already cached by GetList_enemy and
        // GetList_order_enemy are not rebuilt from it.
        m_dict = new Dictionary<int, Model>();

        // Both files go into the single m_dict created above. An id found in both is kept from the
        // first file parsed and logged for the other. Each file's parse also invokes the callback,
        // so it can run twice.
        if (index == "90002")
        {
            string[] txtNames = { "copy_enemy_90001.txt", "copy_enemy_90002.txt" };

            for (int i = 0; i < 2; i++)
            {
                // The path is joined directly from "Dict/" and the listed file name.
                DictFileReader fileReader = new DictFileReader(string.Format("{0}{1}", "Dict/", txtNames[i]), DoParse);
            }
        }
        else
        {
            DictFileReader fileReader = new DictFileReader(m_keySB.ToString(), DoParse);
        }
    }
    
    /// <summary>
    /// Copied from Load's needParseTextStr argument on each call, and read by DoParse for the name
    /// column.
    /// </summary>
    private bool m_needParseTextStr;
	/// <summary>
	/// Each line must have at least 21 tab-separated fields (indices 0 to 20), or parsing throws.
	/// Reading stops at the first null or blank line.
	/// </summary>
	private void DoParse(DictFileReader fileReader)
	{
		while (true)
		{
			string line = fileReader.ReadLine();
			if (line == null || line.Length == 0)
			{
				break;
			}
            
			string[] data = line.Split(m_splitChars);		
			if (null == data || data.Length == 0)
			{
				break;
			}
			//生成解析代码
            Model model = new Model();
            // Fields are read by fixed position, so the file's columns must follow this order.
            // Columns 9, 11, 12 and 15 are parsed as integer lists.
            model.id = DictTypeConvert.ParseInt(data[0]);//id
            model.copyid = DictTypeConvert.ParseInt(data[1]);//copyid
            model.order = DictTypeConvert.ParseInt(data[2]);//出场波次
            model.heroid = DictTypeConvert.ParseInt(data[3]);//heroid
            model.level = DictTypeConvert.ParseInt(data[4]);//level
            model.quality = DictTypeConvert.ParseInt(data[5]);//quality
            model.star = DictTypeConvert.ParseInt(data[6]);//star
            //文本是否需要翻译
            if (m_needParseTextStr)
            {
                // When text parsing is on, column 7 goes through DictTypeConvert.ParseTextString
                // with the copyid column as its second argument; otherwise the raw column text is
                // kept.
                model.name = DictTypeConvert.ParseTextString(data[7], data[1]);//小怪名字
            }
            else
            {
               model.name = data[7];
            }
            model.monsterDecs = DictTypeConvert.ParseString(data[8]);//备注
            model.commonMonsterSkillID = DictTypeConvert.ParseArrayInt(data[9]);//小怪技能
            model.commonMonsterID = DictTypeConvert.ParseInt(data[10]);//对应怪物id
            model.partUnitIDs = DictTypeConvert.ParseArrayInt(data[11]);//部位
            model.cbcIDs = DictTypeConvert.ParseArrayInt(data[12]);//禁止buff
            model.enter_positon_id = DictTypeConvert.ParseInt(data[13]);//进场触发器
            model.position_id = DictTypeConvert.ParseInt(data[14]);//出场位置
            model.collide_type = DictTypeConvert.ParseArrayInt(data[15]);//碰撞模式
            model.born_id = DictTypeConvert.ParseInt(data[16]);//出生配置
            model.enemy_type = DictTypeConvert.ParseInt(data[17]);//敌人类型
            model.must_dead = DictTypeConvert.ParseInt(data[18]);//必须消灭
            model.friend_type = DictTypeConvert.ParseInt(data[19]);//阵营
            model.isShowEarlyEffect = DictTypeConvert.ParseInt(data[20]);
            
			
			// On a repeated id the first row stays and the later one is only logged.
			if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
			}
			else
			{
				Debug.LogError("DictCopyEnemy Parse:Same Key = "+model.id);
			}
		}
		//通知加载完成
        if (m_loadFinishedCallBack != null) { m_loadFinishedCallBack("text"); }
    }
    
    //缓存
    private Dictionary<int, List<Model>> m_cache_dict_enemy;
    /// <summary>
    /// Needs a loaded table, because Dict is iterated without a null check. The list for a copyId
    /// is built on the first request, and the same list instance is returned on every later call,
    /// even after Load replaces the table. A copyId with no rows caches an empty list.
    /// </summary>
    public List<Model> GetList_enemy(int copyId)
    {
        if(m_cache_dict_enemy == null)
            m_cache_dict_enemy = new Dictionary<int, List<Model>>();
        
        if (m_cache_dict_enemy.ContainsKey(copyId))
            return m_cache_dict_enemy[copyId];
        
        List<Model> list = new List<Model>();
        foreach (var info in Dict.Values)
        {
            if (info.copyid == copyId)
                list.Add(info);
        }
        m_cache_dict_enemy.Add(copyId, list);
        return list;
    }
    
    private Dictionary<string, List<Model>> m_cache_dict_order_enemy;
    public List<Model> GetList_order_enemy(int copyId, int order)
    {
        if(m_cache_dict_order_enemy == null)
            m_cache_dict_order_enemy = new Dictionary<string, List<Model>>();
        
        // The key joins both numbers with "|". Copy 1 with order 23 gives "1|23" and copy 12 with
        // order 3 gives "12|3", so the two stay apart.
        string key = copyId + "|" + order;
        if (m_cache_dict_order_enemy.ContainsKey(key))
            return m_cache_dict_order_enemy[key];
        
        List<Model> list = new List<Model>();
        // Every row is scanned, but only on a cache miss.
        foreach (var info in Dict.Values)
        {
            if (info.copyid == copyId && info.order == order)
                list.Add(info);
        }
        m_cache_dict_order_enemy.Add(key, list);
        return list;
    }
	
    // 数据模型
	public class Model
    {
		/// <summary>
		/// The fields follow DoParse's column order, columns 0 to 20.
		/// </summary>
		public int id;//id
		public int copyid;//copyid
		public int order;//出场波次
		public int heroid;//heroid
		public int level;//level
		public int quality;//quality
		public int star;//star
		public string name;//小怪名字
		public string monsterDecs;//备注
		public List< int > commonMonsterSkillID;//小怪技能
		public int commonMonsterID;//对应怪物id
		public List< int > partUnitIDs;//部位
		public List< int > cbcIDs;//禁止buff
		public int enter_positon_id;//进场触发器
		public int position_id;//出场位置
		public List< int > collide_type;//碰撞模式
		public int born_id;//出生配置
		public int enemy_type;//敌人类型
		public int must_dead;//必须消灭
		public int friend_type;//阵营
		public int isShowEarlyEffect;
	}
}
