/*
 * Reads fight_power.txt, a table of numeric coefficients keyed by id. Each row has three lists of
 * doubles followed by thirty-one single doubles. Load builds the path from a folder and the file
 * name and passes DoParse to a DictFileReader. DoParse converts each row with DictTypeConvert,
 * adds it to m_dict, then calls the callback stored by Load with the file name. Lookups go through
 * GetModel or the Dict property and return nothing until DoParse has run.
 */
using System;
using System.Collections.Generic;

public class DictFightPower 
{
    private Dictionary<int, Model> m_dict;
    
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;


    public Dictionary<int, Model> Dict
    {
        get{ return m_dict; }
    }
     
    /// <summary>
    /// Null comes back both when the table has not been parsed, which also logs an error, and when
    /// the id has no row.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            UnityEngine.Debug.LogError("DictFightPower m_dict Is Null");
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
        // A folder of "Cfg" or "Cfg/" both yield "Cfg/fight_power.txt".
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
        return "fight_power.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        // The dictionary is replaced on every parse, so reloading discards earlier rows instead of
        // merging with them.
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] rowArr = fileReader.ReadRow();
            // The loop ends at the first row that comes back null or empty; row length is not
            // checked here.
            if (rowArr == null || rowArr.Length == 0)
            {
                break;
            }
            {
                // Columns are read by fixed position from 0 to 34, so each row needs at least 35
                // cells or the indexing throws. Moving or adding a column in the file means
                // shifting every later index here and adding the field to Model.
                Model model = new Model();
				model.id = DictTypeConvert.ParseInt(rowArr[0]);
				model.activeSkillParams = DictTypeConvert.ParseArrayDouble(rowArr[1]);
				model.passiveSkillParams = DictTypeConvert.ParseArrayDouble(rowArr[2]);
				model.terminateSkillParams = DictTypeConvert.ParseArrayDouble(rowArr[3]);
				model.hpParam = DictTypeConvert.ParseDouble(rowArr[4]);
				model.attackParam = DictTypeConvert.ParseDouble(rowArr[5]);
				model.magDefParam = DictTypeConvert.ParseDouble(rowArr[6]);
				model.phyDefParam = DictTypeConvert.ParseDouble(rowArr[7]);
				model.damageParam = DictTypeConvert.ParseDouble(rowArr[8]);
				model.mtigateParam = DictTypeConvert.ParseDouble(rowArr[9]);
				model.accuParam = DictTypeConvert.ParseDouble(rowArr[10]);
				model.dodgeParam = DictTypeConvert.ParseDouble(rowArr[11]);
				model.criteParam = DictTypeConvert.ParseDouble(rowArr[12]);
				model.antiCriteParam = DictTypeConvert.ParseDouble(rowArr[13]);
				model.antiBlockParam = DictTypeConvert.ParseDouble(rowArr[14]);
				model.blockParam = DictTypeConvert.ParseDouble(rowArr[15]);
				model.skillRate = DictTypeConvert.ParseDouble(rowArr[16]);
				model.normalSkillLevelRate = DictTypeConvert.ParseDouble(rowArr[17]);
				model.terminateSkillLevelRate = DictTypeConvert.ParseDouble(rowArr[18]);
				model.weaponRate1 = DictTypeConvert.ParseDouble(rowArr[19]);
				model.weaponRate2 = DictTypeConvert.ParseDouble(rowArr[20]);
				model.clothRate1 = DictTypeConvert.ParseDouble(rowArr[21]);
				model.clothRate2 = DictTypeConvert.ParseDouble(rowArr[22]);
				model.addWomenDamage = DictTypeConvert.ParseDouble(rowArr[23]);
				model.subWomenDamage = DictTypeConvert.ParseDouble(rowArr[24]);
				model.addMenDamage = DictTypeConvert.ParseDouble(rowArr[25]);
				model.subMenDamage = DictTypeConvert.ParseDouble(rowArr[26]);
				model.addAttackerDamage = DictTypeConvert.ParseDouble(rowArr[27]);
				model.subAttackerDamage = DictTypeConvert.ParseDouble(rowArr[28]);
				model.addControlerDamage = DictTypeConvert.ParseDouble(rowArr[29]);
				model.subControlerDamage = DictTypeConvert.ParseDouble(rowArr[30]);
				model.addAssistDamage = DictTypeConvert.ParseDouble(rowArr[31]);
				model.subAssistDamage = DictTypeConvert.ParseDouble(rowArr[32]);
				model.addDefenseDamage = DictTypeConvert.ParseDouble(rowArr[33]);
				model.subDefenseDamage = DictTypeConvert.ParseDouble(rowArr[34]);
                // When an id repeats, the first row stays and the duplicate is only logged.
                if (!m_dict.ContainsKey(model.id))
                {
                    m_dict.Add(model.id, model);
                }
                else
                {
                    UnityEngine.Debug.LogError("DictFightPower Parse:Same Key = " + model.id);
                }
            }
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }

    [Serializable]
    public class Model
    {
		public int id;
		/// <summary>
		/// The three list fields come from columns 1 to 3; every other numeric field is a single
		/// double.
		/// </summary>
		public List<double> activeSkillParams;
		public List<double> passiveSkillParams;
		public List<double> terminateSkillParams;
		public double hpParam;
		public double attackParam;
		public double magDefParam;
		public double phyDefParam;
		public double damageParam;
		public double mtigateParam;
		public double accuParam;
		public double dodgeParam;
		public double criteParam;
		public double antiCriteParam;
		public double antiBlockParam;
		public double blockParam;
		public double skillRate;
		public double normalSkillLevelRate;
		public double terminateSkillLevelRate;
		public double weaponRate1;
		public double weaponRate2;
		public double clothRate1;
		public double clothRate2;
		public double addWomenDamage;
		public double subWomenDamage;
		public double addMenDamage;
		public double subMenDamage;
		public double addAttackerDamage;
		public double subAttackerDamage;
		public double addControlerDamage;
		public double subControlerDamage;
		public double addAssistDamage;
		public double subAssistDamage;
		public double addDefenseDamage;
		public double subDefenseDamage;
        
        /// <summary>
        /// MemberwiseClone is shallow, so the clone and the original share the same three
        /// List&lt;double&gt; instances. Editing a list through one is seen through the other,
        /// while the plain doubles are copied.
        /// </summary>
        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }
    }
}
