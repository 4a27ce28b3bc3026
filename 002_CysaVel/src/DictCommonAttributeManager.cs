/*
 * Loads tab-separated attribute tables into Model records keyed by id, and answers lookups from
 * them. Load builds a path under "Dict/" and hands DoParse or DoParseMemery to a DictFileReader.
 * Those parsers fill m_dict, which holds one per-stage table, or m_memeryDict, which holds six
 * fixed tables together, and then invoke the stored load-finished callback. GetModel and
 * GetMemeryModel read those two tables. LineDict keeps the raw text of the first line DoParse saw
 * for each id. The shared Instance is created on first access and discarded by Release.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

// this is 'common_attribute_{key}.txt' mapping db,with text id and descrip
public class DictCommonAttributeManager
{
	#region SINGLETON PATTERN
	/// <summary>
	/// Backing field for Instance; it stays null until the first access and is set back to null by
	/// Release.
	/// </summary>
	private static DictCommonAttributeManager m_instance;
	
	/// <summary>
	/// The constructor is public, so code can also create separate instances whose tables are not
	/// shared with Instance.
	/// </summary>
	public DictCommonAttributeManager()
	{
	}
	
	public static DictCommonAttributeManager Instance
	{
		get 
		{
			// Creation is lazy and takes no lock: the first read of Instance builds the object,
			// and every later read returns that same object until Release.
			if (m_instance == null)
			{
				m_instance = new DictCommonAttributeManager();
			}
			
			return m_instance;
		}
	}
	
	/// <summary>
	/// After Release, the next Instance access builds a fresh object with empty tables and
	/// m_curloadFile back at "-1", so a file that was loaded before will be read again.
	/// </summary>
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
	/// This is set only when Load accepts a new file name. Both parsers invoke it with the argument
	/// "text" after each file is read.
	/// </summary>
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	private readonly char[] m_splitChars = new char[] { '\t' };
	
	/// <summary>
	/// Every accepted non-memory Load replaces this with a new empty dictionary, so each such load
	/// discards the previous per-stage table. It is null until the first such load.
	/// </summary>
	private Dictionary<int, Model> m_dict;
	public Dictionary<int, Model> Dict
	{
		get
		{
			return m_dict;
		}
	}
	
	/// <summary>
	/// The memory-mode Load fills this from six fixed files; it stays null until that mode is first
	/// used.
	/// </summary>
	private Dictionary<int, Model> m_memeryDict;
	public Dictionary<int, Model> MemeryDict
	{
		get
		{
			return m_memeryDict;
		}
	}
	
	/// <summary>
	/// Unlike m_dict, Load never replaces this, so raw lines accumulate across per-stage loads. The
	/// first line stored for an id stays even after a later table has a different row for it. Only
	/// DoParse writes here.
	/// </summary>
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

	/// <summary>
	/// Returns null both before any per-stage load and when the id is absent, with no log, so
	/// callers cannot tell the two cases apart.
	/// </summary>
	public Model GetModel(int id)
	{
        if (m_dict == null)
        {
            return null;
        }
		if (m_dict.ContainsKey(id))
		{
			return m_dict[id];
		}
		return null;
	}
    
    public Model GetMemeryModel(int id)
    {
        // Unlike GetModel, a missing memory table is reported with an error log before null is
        // returned.
        if(m_memeryDict == null)
        {
            Debug.LogError("DictCommonAttribute memery m_dict Is Null");
            return null;
        }
        if(m_memeryDict.ContainsKey(id))
        {
            return m_memeryDict[id];
        }
        return null;
    }
    
    private string GetFileName(string index)
    {
        // For example, index "90001" gives "common_attribute_90001.txt".
        return string.Format("common_attribute_{0}{1}", index, ".txt");
    }
    
    private StringBuilder m_keySB = new StringBuilder();
    
    private string m_curloadFile = "-1";
    /// <summary>
    /// inMemery takes no part in the duplicate check, because fileName depends only on index. After
    /// Load("5", cb), the call Load("5", cb, true) returns at once and does not load the memory
    /// tables.
    /// </summary>
    public void Load(string index, DictString_LoadFinishedCallBack callBack, bool inMemery = false)
    {
        //不加载同一个表
        string fileName = GetFileName(index);
        // m_curloadFile starts at "-1", so the first call always passes. Repeating the last index
        // returns early without storing the new callback or invoking any callback.
        if(m_curloadFile != fileName)
        {
            m_curloadFile = fileName;
            m_loadFinishedCallBack = callBack;
        }
        else
        {
            return;
        }
        
        // The builder is reused across calls, so it is emptied first. The key then begins with
        // "Dict/" and ends with "/" before a file name is appended.
        if (m_keySB != null)
		{
			m_keySB.Remove(0, m_keySB.Length);
		}
		m_keySB.Append("Dict/");
		if (!m_keySB.ToString().EndsWith("/"))
        {
            m_keySB.Append("/");
        }
        //当内存表为false，需要按关卡加载；true时加载所有的
        if(!inMemery)
		{
            // An empty index reads "common_attribute.txt", with no underscore, in place of an
            // indexed name.
            if (index != string.Empty)
            {
                m_keySB.Append(fileName);
            }
            else
            {
                m_keySB.Append("common_attribute.txt");
            }
            
            // The dictionary is created before the reader is constructed, because DoParse adds
            // into it without a null check.
            m_dict = new Dictionary<int, Model>();			
            DictFileReader fileReader = new DictFileReader(m_keySB.ToString(), DoParse);
		}        
        else
        {
            // In this branch index matters only for the duplicate check; the same six files are
            // read whatever its value.
            m_memeryDict = new Dictionary<int, Model>();
            string[] txtNames = {"common_attribute_country_war_flag.txt","common_attribute_hero_skill_release_summon.txt","common_attribute_scene_enemy.txt","common_attribute_country_war_weapon.txt","common_attribute_copy_enemy_90002.txt","common_attribute_copy_enemy_90001.txt"};
            m_memeryDict.Clear();
            // Each file gets its own reader and all of them feed the one m_memeryDict, so ids from
            // these six files share a single key space.
            for(int i = 0; i < txtNames.LongLength;i++)
            {
                DictFileReader fileReader = new DictFileReader(string.Format("{0}{1}", m_keySB.ToString(), txtNames[i]), DoParseMemery);
            }
        }
	}
	
	/// <summary>
	/// Fills the per-stage table. Each line must have at least 37 tab-separated fields (indices 0
	/// to 36); a shorter line throws at the first missing index. Reading stops at the first null
	/// or blank line.
	/// </summary>
	private void DoParse(DictFileReader fileReader)
	{
		while (true)
		{
			string line = fileReader.ReadLine();
			// A blank line ends the table, so rows after an empty line in the file are not read.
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
            // Fields are read by fixed position, so the column order in the file must match these
            // indices exactly.
            model.id = DictTypeConvert.ParseInt(data[0]);//编号
            model.level = DictTypeConvert.ParseInt(data[1]);//等级
            model.hp = DictTypeConvert.ParseDouble(data[2]);//HP值
            model.attack = DictTypeConvert.ParseDouble(data[3]);//攻击
            model.innerDefence = DictTypeConvert.ParseDouble(data[4]);//内攻
            model.outerDefence = DictTypeConvert.ParseDouble(data[5]);//外功
            model.dmgAdd = DictTypeConvert.ParseDouble(data[6]);//暴击伤害
            model.dmgSub = DictTypeConvert.ParseDouble(data[7]);//格挡减伤
            model.hit = DictTypeConvert.ParseDouble(data[8]);//命中
            model.dodge = DictTypeConvert.ParseDouble(data[9]);//闪避
            model.critFactor = DictTypeConvert.ParseDouble(data[10]);//暴击系数
            model.crit = DictTypeConvert.ParseDouble(data[11]);//暴击
            model.antiCrit = DictTypeConvert.ParseDouble(data[12]);//韧性
            model.antiWithStood = DictTypeConvert.ParseDouble(data[13]);//破防
            model.withStood = DictTypeConvert.ParseDouble(data[14]);//防御
            model.origMp = DictTypeConvert.ParseDouble(data[15]);//初始怒气
            model.maxMp = DictTypeConvert.ParseDouble(data[16]);//最大怒气
            model.origAnger = DictTypeConvert.ParseDouble(data[17]);//初始能量
            model.maxAnger = DictTypeConvert.ParseDouble(data[18]);//最大能量
            model.deadGetAnger = DictTypeConvert.ParseDouble(data[19]);//死亡获得能量
            model.shieldWeaponPerdure = DictTypeConvert.ParseDouble(data[20]);//盾牌耐久
            // DictTypeConvert.ParseArrayInt turns columns 21 and 22 into integer lists; every
            // other column here is a single number.
            model.foreverBuffinflunceType = DictTypeConvert.ParseArrayInt(data[21]);//免疫debuff
            model.immuneSpeAttackState = DictTypeConvert.ParseArrayInt(data[22]);//特殊免疫
            model.speed = DictTypeConvert.ParseDouble(data[23]);//移动速度
            model.scale = DictTypeConvert.ParseDouble(data[24]);//比例
            model.addWomenDamage = DictTypeConvert.ParseDouble(data[25]);//对女性敌人增加伤害%
            model.subWomenDamage = DictTypeConvert.ParseDouble(data[26]);//对女性敌人减少伤害%
            model.addMenDamage = DictTypeConvert.ParseDouble(data[27]);//对男性敌人增加伤害%
            model.subMenDamage = DictTypeConvert.ParseDouble(data[28]);//对男性敌人减少伤害%
            model.addAttackerDamage = DictTypeConvert.ParseDouble(data[29]);//对物理敌人增加伤害%
            model.subAttackerDamage = DictTypeConvert.ParseDouble(data[30]);//对物理敌人减少伤害%
            model.addControlerDamage = DictTypeConvert.ParseDouble(data[31]);//对技巧敌人增加伤害%
            model.subControlerDamage = DictTypeConvert.ParseDouble(data[32]);//对技巧敌人减少伤害%
            model.addAssistDamage = DictTypeConvert.ParseDouble(data[33]);//对策略敌人增加伤害%
            model.subAssistDamage = DictTypeConvert.ParseDouble(data[34]);//对辅助敌人减少伤害%
            model.addDefenseDamage = DictTypeConvert.ParseDouble(data[35]);//对防御敌人增加伤害%
            model.subDefenseDamage = DictTypeConvert.ParseDouble(data[36]);//对防御敌人减少伤害%
            
			
            //for ID redundance
			if (!m_dict.ContainsKey(model.id))
			{
                // On a repeated id the first row is kept and the later one is only logged. For
                // example, two rows with id 1001 leave the first row's values in m_dict.
                m_dict.Add(model.id, model);
			}
			else
			{
                Debug.LogError("DictCommonAttribute Parse:Same Key = "+model.id);
			}
            
			// The raw line is stored whether or not the model was added, but only if this id has
			// no line yet from this or any earlier per-stage load.
			if (!m_lineDict.ContainsKey(model.id))
			{
                m_lineDict.Add(model.id, line);
			}
		}
		//通知加载完成
        if (m_loadFinishedCallBack != null) { m_loadFinishedCallBack("text"); }
    }
    /// <summary>
    /// Uses the same column layout as DoParse but fills m_memeryDict and skips LineDict. Load
    /// starts one reader per file, so this runs once for each file read and invokes the callback
    /// each time, up to six times for one Load.
    /// </summary>
    private void DoParseMemery(DictFileReader fileReader)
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
            model.id = DictTypeConvert.ParseInt(data[0]);//编号
            model.level = DictTypeConvert.ParseInt(data[1]);//等级
            model.hp = DictTypeConvert.ParseDouble(data[2]);//HP值
            model.attack = DictTypeConvert.ParseDouble(data[3]);//攻击
            model.innerDefence = DictTypeConvert.ParseDouble(data[4]);//内攻
            model.outerDefence = DictTypeConvert.ParseDouble(data[5]);//外功
            model.dmgAdd = DictTypeConvert.ParseDouble(data[6]);//暴击伤害
            model.dmgSub = DictTypeConvert.ParseDouble(data[7]);//格挡减伤
            model.hit = DictTypeConvert.ParseDouble(data[8]);//命中
            model.dodge = DictTypeConvert.ParseDouble(data[9]);//闪避
            model.critFactor = DictTypeConvert.ParseDouble(data[10]);//暴击系数
            model.crit = DictTypeConvert.ParseDouble(data[11]);//暴击
            model.antiCrit = DictTypeConvert.ParseDouble(data[12]);//韧性
            model.antiWithStood = DictTypeConvert.ParseDouble(data[13]);//破防
            model.withStood = DictTypeConvert.ParseDouble(data[14]);//防御
            model.origMp = DictTypeConvert.ParseDouble(data[15]);//初始怒气
            model.maxMp = DictTypeConvert.ParseDouble(data[16]);//最大怒气
            model.origAnger = DictTypeConvert.ParseDouble(data[17]);//初始能量
            model.maxAnger = DictTypeConvert.ParseDouble(data[18]);//最大能量
            model.deadGetAnger = DictTypeConvert.ParseDouble(data[19]);//死亡获得能量
            model.shieldWeaponPerdure = DictTypeConvert.ParseDouble(data[20]);//盾牌耐久
            model.foreverBuffinflunceType = DictTypeConvert.ParseArrayInt(data[21]);//免疫debuff
            model.immuneSpeAttackState = DictTypeConvert.ParseArrayInt(data[22]);//特殊免疫
            model.speed = DictTypeConvert.ParseDouble(data[23]);//移动速度
            model.scale = DictTypeConvert.ParseDouble(data[24]);//比例
            model.addWomenDamage = DictTypeConvert.ParseDouble(data[25]);//对女性敌人增加伤害%
            model.subWomenDamage = DictTypeConvert.ParseDouble(data[26]);//对女性敌人减少伤害%
            model.addMenDamage = DictTypeConvert.ParseDouble(data[27]);//对男性敌人增加伤害%
            model.subMenDamage = DictTypeConvert.ParseDouble(data[28]);//对男性敌人减少伤害%
            model.addAttackerDamage = DictTypeConvert.ParseDouble(data[29]);//对物理敌人增加伤害%
            model.subAttackerDamage = DictTypeConvert.ParseDouble(data[30]);//对物理敌人减少伤害%
            model.addControlerDamage = DictTypeConvert.ParseDouble(data[31]);//对技巧敌人增加伤害%
            model.subControlerDamage = DictTypeConvert.ParseDouble(data[32]);//对技巧敌人减少伤害%
            model.addAssistDamage = DictTypeConvert.ParseDouble(data[33]);//对策略敌人增加伤害%
            model.subAssistDamage = DictTypeConvert.ParseDouble(data[34]);//对辅助敌人减少伤害%
            model.addDefenseDamage = DictTypeConvert.ParseDouble(data[35]);//对防御敌人增加伤害%
            model.subDefenseDamage = DictTypeConvert.ParseDouble(data[36]);//对防御敌人减少伤害%
            
            
            //for ID redundance
            if (!m_memeryDict.ContainsKey(model.id))
            {
                // Duplicate ids are dropped here without any log, so the row kept is the one from
                // whichever file is parsed first.
                m_memeryDict.Add(model.id, model);
            }
        }
        //通知加载完成
        if (m_loadFinishedCallBack != null) { m_loadFinishedCallBack("text"); }
    }
    
    // 数据模型
	public class Model
    {
		/// <summary>
		/// One row of the table. The fields follow the parse order above, columns 0 to 36: id and
		/// level are ints, columns 21 and 22 are integer lists, and everything else is a double.
		/// </summary>
		public int id;//编号
		public int level;//等级
		public double hp;//HP值
		public double attack;//攻击
		public double innerDefence;//内攻
		public double outerDefence;//外功
		public double dmgAdd;//暴击伤害
		public double dmgSub;//格挡减伤
		public double hit;//命中
		public double dodge;//闪避
		public double critFactor;//暴击系数
		public double crit;//暴击
		public double antiCrit;//韧性
		public double antiWithStood;//破防
		public double withStood;//防御
		public double origMp;//初始怒气
		public double maxMp;//最大怒气
		public double origAnger;//初始能量
		public double maxAnger;//最大能量
		public double deadGetAnger;//死亡获得能量
		public double shieldWeaponPerdure;//盾牌耐久
		public List< int > foreverBuffinflunceType;//免疫debuff
		public List< int > immuneSpeAttackState;//特殊免疫
		public double speed;//移动速度
		public double scale;//比例
		public double addWomenDamage;//对女性敌人增加伤害%
		public double subWomenDamage;//对女性敌人减少伤害%
		public double addMenDamage;//对男性敌人增加伤害%
		public double subMenDamage;//对男性敌人减少伤害%
		public double addAttackerDamage;//对物理敌人增加伤害%
		public double subAttackerDamage;//对物理敌人减少伤害%
		public double addControlerDamage;//对技巧敌人增加伤害%
		public double subControlerDamage;//对技巧敌人减少伤害%
		public double addAssistDamage;//对策略敌人增加伤害%
		public double subAssistDamage;//对辅助敌人减少伤害%
		public double addDefenseDamage;//对防御敌人增加伤害%
		public double subDefenseDamage;//对防御敌人减少伤害%
	}
}
