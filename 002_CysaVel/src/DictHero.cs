/*
 * Load builds the file path and gives DoParse to a DictFileReader as the step to run on the file.
 * DoParse rebuilds both dictionaries from scratch, then reports the file name through the callback
 * stored by Load. Both dictionaries hold the same Model objects, so a change to a hero reached
 * through CanSummonHeroDict also shows in Dict. Until DoParse has run, Dict and CanSummonHeroDict
 * are null and GetModel logs an error.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Holds the rows of hero.txt keyed by id, one row a hero: names and texts, resources, logic and
/// career kinds, body sizes and speeds, then the base attributes and their growth. The heroes whose
/// canSummon is above 0 are gathered apart as CanSummonHeroDict.
/// </summary>
public class DictHero
{
    /// <summary>
    /// Fields follow the columns of hero.txt in order: column 0 is id and column 47 is
    /// baseMpRecover.
    /// </summary>
    [Serializable]
    public class Model
    {
        public int id;
        public string name;
        public string desc;
        public string featureDesc;
        public string bossdecs;
        public string bossNamePath;
        public string resoureName;
        public string iconName;
        public int heroLogicType;
        public int careerId;
        public int attackType;
        public int gangId;
        public int gender;
        public int aptitude;
        public int canSummon;
        public int born_id;
        public int fubenExchangeHeroSkillID;
        public int rangeType;
        /// <summary>
        /// The size, height and scale columns are parsed as double and narrowed to float.
        /// </summary>
        public float radius;
        public float height;
        public float rideHeight;
        /// <summary>
        /// speed and sceneSpeed stay double, unlike aniMoveSpeed, which is narrowed to float.
        /// </summary>
        public double speed;
        public double sceneSpeed;
        public float aniMoveSpeed;
        public float scaleInUI;
        public float talismanScale;
        public double defaultHp;
        public double defaultMp;
        public double defaultAnger;
        public double defaultAttack;
        public double defaultPhyDefence;
        public double defaultMagDefence;
        public double defaultCriteRate;
        public double defaultAntiCriteRate;
        public double defaultCriteDamage;
        public double defaultBlockRate;
        public double defaultAntiBlockRate;
        public double defaultBlockMitigate;
        public double defaultAccuRate;
        public double defaultDodgeRate;
        public double defaultDamageRate;
        public double defaultMitigateRate;
        public double baseGrowHp;
        public double baseGrowAttack;
        public double baseGrowPhyDefence;
        public double baseGrowMagDefence;
        public double baseHpRecover;
        public double baseMpRecover;
    }
    /// <summary>
    /// Null until DoParse runs; each parse replaces it with a new dictionary rather than adding to
    /// the old one.
    /// </summary>
    private Dictionary<int, Model> m_dict;
    /// <summary>
    /// Holds the same Model instances as m_dict for heroes whose canSummon is above 0; a canSummon
    /// of 0 or below leaves a hero out.
    /// </summary>
    private Dictionary<int, Model> m_canSummonDict;
    /// <summary>
    /// Kept from Load so that DoParse, when run through the reader, can report completion.
    /// </summary>
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    /// <summary>
    /// Returns the live dictionary, not a copy; changing it changes what GetModel returns.
    /// </summary>
    public Dictionary<int, Model> Dict
    {
        get { return m_dict; }
    }
    public Dictionary<int, Model> CanSummonHeroDict
    {
        get { return m_canSummonDict; }
    }
    /// <summary>
    /// Returns null both before loading and for an unknown id, but logs only before loading.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictHero m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        return null;
    }
    /// <summary>
    /// Adds a slash only when path lacks one, so "Data" and "Data/" both give "Data/hero.txt"; a
    /// null path throws at EndsWith.
    /// </summary>
    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string filePath = path;
        if (!filePath.EndsWith("/"))
        {
            filePath += "/";
        }
        filePath += GetFileName();
        // Whether DoParse runs before Load returns depends on DictFileReader; the callback is
        // stored first so it is in place either way.
        DictFileReader dictFileReader = new DictFileReader(filePath, DoParse);
    }
    public string GetFileName()
    {
        return "hero.txt";
    }
    private void DoParse(DictFileReader fileReader)
    {
        // Both dictionaries are created fresh here, so a second load drops every hero from the
        // first.
        m_dict = new Dictionary<int, Model>();
        m_canSummonDict = new Dictionary<int, Model>();
        do
        {
            string[] strArr = fileReader.ReadRow();
            // A null or empty row ends the table. Each row needs all 48 cells.
            if (strArr == null || strArr.Length == 0)
            {
                break;
            }
            Model model = new Model();
            // Cells are read by fixed index, so adding or moving a column in hero.txt means
            // shifting every index after it.
            model.id = DictTypeConvert.ParseInt(strArr[0]);
            model.name = DictTypeConvert.ParseTextString(strArr[1]);
            model.desc = DictTypeConvert.ParseTextString(strArr[2]);
            model.featureDesc = DictTypeConvert.ParseTextString(strArr[3]);
            model.bossdecs = DictTypeConvert.ParseTextString(strArr[4]);
            model.bossNamePath = DictTypeConvert.ParseString(strArr[5]);
            model.resoureName = DictTypeConvert.ParseString(strArr[6]);
            model.iconName = DictTypeConvert.ParseString(strArr[7]);
            model.heroLogicType = DictTypeConvert.ParseInt(strArr[8]);
            model.careerId = DictTypeConvert.ParseInt(strArr[9]);
            model.attackType = DictTypeConvert.ParseInt(strArr[10]);
            model.gangId = DictTypeConvert.ParseInt(strArr[11]);
            model.gender = DictTypeConvert.ParseInt(strArr[12]);
            model.aptitude = DictTypeConvert.ParseInt(strArr[13]);
            model.canSummon = DictTypeConvert.ParseInt(strArr[14]);
            model.born_id = DictTypeConvert.ParseInt(strArr[15]);
            model.fubenExchangeHeroSkillID = DictTypeConvert.ParseInt(strArr[16]);
            model.rangeType = DictTypeConvert.ParseInt(strArr[17]);
            model.radius = (float)DictTypeConvert.ParseDouble(strArr[18]);
            model.height = (float)DictTypeConvert.ParseDouble(strArr[19]);
            model.rideHeight = (float)DictTypeConvert.ParseDouble(strArr[20]);
            model.speed = DictTypeConvert.ParseDouble(strArr[21]);
            model.sceneSpeed = DictTypeConvert.ParseDouble(strArr[22]);
            model.aniMoveSpeed = (float)DictTypeConvert.ParseDouble(strArr[23]);
            model.scaleInUI = (float)DictTypeConvert.ParseDouble(strArr[24]);
            model.talismanScale = (float)DictTypeConvert.ParseDouble(strArr[25]);
            model.defaultHp = DictTypeConvert.ParseDouble(strArr[26]);
            model.defaultMp = DictTypeConvert.ParseDouble(strArr[27]);
            model.defaultAnger = DictTypeConvert.ParseDouble(strArr[28]);
            model.defaultAttack = DictTypeConvert.ParseDouble(strArr[29]);
            model.defaultPhyDefence = DictTypeConvert.ParseDouble(strArr[30]);
            model.defaultMagDefence = DictTypeConvert.ParseDouble(strArr[31]);
            model.defaultCriteRate = DictTypeConvert.ParseDouble(strArr[32]);
            model.defaultAntiCriteRate = DictTypeConvert.ParseDouble(strArr[33]);
            model.defaultCriteDamage = DictTypeConvert.ParseDouble(strArr[34]);
            model.defaultBlockRate = DictTypeConvert.ParseDouble(strArr[35]);
            model.defaultAntiBlockRate = DictTypeConvert.ParseDouble(strArr[36]);
            model.defaultBlockMitigate = DictTypeConvert.ParseDouble(strArr[37]);
            model.defaultAccuRate = DictTypeConvert.ParseDouble(strArr[38]);
            model.defaultDodgeRate = DictTypeConvert.ParseDouble(strArr[39]);
            model.defaultDamageRate = DictTypeConvert.ParseDouble(strArr[40]);
            model.defaultMitigateRate = DictTypeConvert.ParseDouble(strArr[41]);
            model.baseGrowHp = DictTypeConvert.ParseDouble(strArr[42]);
            model.baseGrowAttack = DictTypeConvert.ParseDouble(strArr[43]);
            model.baseGrowPhyDefence = DictTypeConvert.ParseDouble(strArr[44]);
            model.baseGrowMagDefence = DictTypeConvert.ParseDouble(strArr[45]);
            model.baseHpRecover = DictTypeConvert.ParseDouble(strArr[46]);
            model.baseMpRecover = DictTypeConvert.ParseDouble(strArr[47]);
            // Duplicate ids keep the first row. Later ones are logged and dropped.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
                // Only a row that kept its id goes into the summon set, so a duplicate row with
                // canSummon above 0 does not replace the first hero there.
                if (model.canSummon > 0)
                {
                    m_canSummonDict.Add(model.id, model);
                }
            }
            else
            {
                Debug.LogError("DictHero Parse:Same Key = " + model.id);
            }
        }
        while (true);
        // Runs once, after the last row, with "hero.txt" as its argument; it is skipped when Load
        // was given null.
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
}
