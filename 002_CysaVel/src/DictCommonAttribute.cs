/*
 * Loads common_attribute.txt into Model records keyed by the int id column, each holding a level
 * plus a block of combat stats and two int lists. Load joins the folder and file name and passes
 * DoParse to a DictFileReader. DoParse replaces m_dict, maps columns 0 to 36 onto fields row by
 * row, and then calls the stored callback with the file name. Until that parse has run, GetModel
 * logs an error and returns null. After it, an unknown id gives null silently.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//通用Attr属性,加减
public class DictCommonAttribute {
	// 属性Dict
    private Dictionary<System.Int32, Model> m_dict;
    // 加载完成回调函数
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	public DictCommonAttribute()
	{
	}

    /// <summary>
    /// Returns the live dictionary, not a copy, so entries added or removed through it change what
    /// GetModel finds. It is null before parsing.
    /// </summary>
    public Dictionary<System.Int32, Model> Dict
    {
        get
        {
            return m_dict;
        }
    }

    public Model GetModel(System.Int32 id)
	{
        if (m_dict == null)
        {
            Debug.LogError("DictCommonAttribute m_dict Is Null");
            return null;
        }       
        // A missing id yields null, so callers must check the result before reading fields.
        if (m_dict.ContainsKey(id)) return m_dict[id];
        return null;
	}

	/// <summary>
	/// One table row. Fields are filled in column order 0 to 36 by DoParse: id and level as ints,
	/// columns 21 and 22 as int lists, and every other stat as a double. Values labelled as
	/// percentages are stored as parsed, with no scaling in this class.
	/// </summary>
	[System.SerializableAttribute]
	public class Model
    { 
		
        // ID
        public System.Int32 id;

        
        // 等级
        public System.Int32 level;

        
        // 生命值HP
        public double hp;

        
        // 外功攻击力
        public double attack;

        
        // 内功防御
        public double innerDefence;

        
        // 外功防御
        public double outerDefence;

        
        // 伤害加成（％）
        public double dmgAdd;

        
        // 伤害减免（％）
        public double dmgSub;

        
        // 命中
        public double hit;

        
        // 闪避
        public double dodge;

        
        // 暴击系数
        public double critFactor;

        
        // 暴击
        public double crit;

        
        // 暴击免疫
        public double antiCrit;

        
        // 抗击晕（％）
        public double antiWithStood;

        
        // 击晕加成（％）
        public double withStood;

        
        // 初始攻击时获取内力值（％）
        public double origMp;

        
        // 内力值上限
        public double maxMp;

        
        // 初始怒气值（％）
        public double origAnger;

        
        // 怒气值上限
        public double maxAnger;

        
        // 被击杀后获得刑天怒气（％）
        public double deadGetAnger;

        
        // 盾类武器（再生）耐久度
        public double shieldWeaponPerdure;

        
        //永久效果影响类型
        public List<System.Int32> foreverBuffinflunceType;

        
        //免疫特殊攻击状态
        public List<System.Int32> immuneSpeAttackState;

        
        // 移动速度_百分比
        public double speed;

        
        // 攻击范围系数
        public double scale;

        
        // 女性伤害加成
        public double addWomenDamage;

        
        // 女性伤害减免
        public double subWomenDamage;

        
        // 男性伤害加成
        public double addMenDamage;

        
        // 男性伤害减免
        public double subMenDamage;

        
        // 攻击方伤害加成
        public double addAttackerDamage;

        
        // 攻击方伤害减免
        public double subAttackerDamage;

        
        // 控制方伤害加成
        public double addControlerDamage;

        
        // 控制方伤害减免
        public double subControlerDamage;

        
        // 辅助方伤害加成
        public double addAssistDamage;

        
        // 辅助方伤害减免
        public double subAssistDamage;

        
        // 防守方伤害加成
        public double addDefenseDamage;

        
        // 防守方伤害减免
        public double subDefenseDamage;

        //克隆
        public virtual Model Clone()
        {
            // Shallow copy: the doubles are copied, but the two List fields still point at the
            // stored record's lists, so changing a clone's list also changes the table entry.
            return base.MemberwiseClone() as Model;
        }
	}

	public void Load(string path,DictString_LoadFinishedCallBack callBack)
	{ 
		//加载
        this.m_loadFinishedCallBack = callBack;
        string fileSpec = path;
        // For example, "Dict" becomes "Dict/common_attribute.txt", and an empty path becomes
        // "/common_attribute.txt".
        if( !fileSpec.EndsWith("/") ){
            fileSpec += "/";
        }
        fileSpec += GetFileName();

        DictFileReader fileRaeder = new DictFileReader(fileSpec,DoParse);
    }

    public string GetFileName()
    {
        return "common_attribute.txt";
    }

    void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<System.Int32, Model>();
        while(true)
        {
            string[] record = fileReader.ReadRow();
            // Stops at the first null or empty row, and later rows are skipped.
            if (record == null || record.Length == 0)
            {
                break;
            }
           
            Model model = new Model();

            // Indices run up to 36, so every row needs at least 37 fields. A shorter row throws
            // IndexOutOfRangeException before the row is stored, and the callback is never
            // reached.
            model.id = DictTypeConvert.ParseInt(record[0]);//ID
			model.level = DictTypeConvert.ParseInt(record[1]);//等级
			model.hp = DictTypeConvert.ParseDouble(record[2]);//生命值HP
			model.attack = DictTypeConvert.ParseDouble(record[3]);//外功攻击力
			model.innerDefence = DictTypeConvert.ParseDouble(record[4]);//内功防御
			model.outerDefence = DictTypeConvert.ParseDouble(record[5]);//外功防御
			model.dmgAdd = DictTypeConvert.ParseDouble(record[6]);//伤害加成（％）
			model.dmgSub = DictTypeConvert.ParseDouble(record[7]);//伤害减免（％）
			model.hit = DictTypeConvert.ParseDouble(record[8]);//命中
			model.dodge = DictTypeConvert.ParseDouble(record[9]);//闪避
			model.critFactor = DictTypeConvert.ParseDouble(record[10]);//暴击系数
			model.crit = DictTypeConvert.ParseDouble(record[11]);//暴击
			model.antiCrit = DictTypeConvert.ParseDouble(record[12]);//暴击免疫
			model.antiWithStood = DictTypeConvert.ParseDouble(record[13]);//抗击晕（％）
			model.withStood = DictTypeConvert.ParseDouble(record[14]);//击晕加成（％）
			model.origMp = DictTypeConvert.ParseDouble(record[15]);//初始攻击时获取内力值（％）
			model.maxMp = DictTypeConvert.ParseDouble(record[16]);//内力值上限
			model.origAnger = DictTypeConvert.ParseDouble(record[17]);//初始怒气值（％）
			model.maxAnger = DictTypeConvert.ParseDouble(record[18]);//怒气值上限
			model.deadGetAnger = DictTypeConvert.ParseDouble(record[19]);//被击杀后获得刑天怒气（％）
			model.shieldWeaponPerdure = DictTypeConvert.ParseDouble(record[20]);//盾类武器（再生）耐久度
			// Columns 21 and 22 are the only list columns, read with ParseArrayInt rather than
			// ParseDouble.
			model.foreverBuffinflunceType = DictTypeConvert.ParseArrayInt(record[21]);//永久效果影响类型
			model.immuneSpeAttackState = DictTypeConvert.ParseArrayInt(record[22]);//免疫特殊攻击状态
			model.speed = DictTypeConvert.ParseDouble(record[23]);//移动速度_百分比
			model.scale = DictTypeConvert.ParseDouble(record[24]);//攻击范围系数
			model.addWomenDamage = DictTypeConvert.ParseDouble(record[25]);//女性伤害加成
			model.subWomenDamage = DictTypeConvert.ParseDouble(record[26]);//女性伤害减免
			model.addMenDamage = DictTypeConvert.ParseDouble(record[27]);//男性伤害加成
			model.subMenDamage = DictTypeConvert.ParseDouble(record[28]);//男性伤害减免
			model.addAttackerDamage = DictTypeConvert.ParseDouble(record[29]);//攻击方伤害加成
			model.subAttackerDamage = DictTypeConvert.ParseDouble(record[30]);//攻击方伤害减免
			model.addControlerDamage = DictTypeConvert.ParseDouble(record[31]);//控制方伤害加成
			model.subControlerDamage = DictTypeConvert.ParseDouble(record[32]);//控制方伤害减免
			model.addAssistDamage = DictTypeConvert.ParseDouble(record[33]);//辅助方伤害加成
			model.subAssistDamage = DictTypeConvert.ParseDouble(record[34]);//辅助方伤害减免
			model.addDefenseDamage = DictTypeConvert.ParseDouble(record[35]);//防守方伤害加成
			model.subDefenseDamage = DictTypeConvert.ParseDouble(record[36]);//防守方伤害减免
            

            // Only id is the key, and level plays no part in it. Two rows with the same id but
            // different levels cannot both be stored: the first is kept and the later one is
            // logged and dropped.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id,model);
            }
            else
			{
				Debug.LogError("DictCommonAttribute Parse:Same Key = " + model.id);
			}
        }
        //加载完成，但未填充实体
        if (m_loadFinishedCallBack != null)
        {
            // Reached only after the loop has consumed the whole file, passing
            // "common_attribute.txt" so the listener can tell which table finished.
            m_loadFinishedCallBack(this.GetFileName());
        }
    }
}
