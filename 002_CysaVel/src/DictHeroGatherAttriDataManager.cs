/*
 * Loads per-hero attribute tables from tab-separated files named
 * hero_gather_attri_data_<index>.txt under Dict/. Load builds m_dict keyed by row id through
 * DoParse and reports completion through the stored callback. GetModel reads from that dictionary
 * and logs a warning when nothing has been loaded. GetModelFromFile instead rereads a single
 * hero's file and parses only the first row whose id matches, through DoParseById and ParseModel,
 * without touching m_dict.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
#region ExportScriptFile
// <summary>
// DictHeroGatherAttriData	id
// </summary>
public class DictHeroGatherAttriDataManager
{
	public class Model
	{
		// id
		public int id;
		// heroId
		public int heroId;
		// giftLevel
		public int giftLevel;
		// hp
		public double hp;
		// attack
		public double attack;
		// phyDefence
		public double phyDefence;
		// magDefence
		public double magDefence;
		// criteRate
		public double criteRate;
		// antiCriteRate
		public double antiCriteRate;
		// blockRate
		public double blockRate;
		// antiBlockRate
		public double antiBlockRate;
		// accuRate
		public double accuRate;
		// dodgeRate
		public double dodgeRate;
		// damageRate
		public double damageRate;
		// mitigate
		public double mitigate;
	}
	
	private static DictHeroGatherAttriDataManager m_instance;
	public static DictHeroGatherAttriDataManager Instance
	{
		get
		{
			if(m_instance == null)
			{
				m_instance = new DictHeroGatherAttriDataManager();
			}
			return m_instance;
		}
	}
	/// <summary>
	/// Drops the singleton, and the next Instance access builds a new manager whose m_dict stays
	/// null until Load runs.
	/// </summary>
	public static void Release()
	{
		if (m_instance != null)
		{
			m_instance.Destory();
		}
		m_instance = null;
	}
	private void Init()
	{
	}
	private void Destory()
	{
	}
	
	private string m_index;
	private Dictionary<int, Model> m_dict;
	public Dictionary<int, Model> Dict
	{
		get{return m_dict;}
	}
	
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	private readonly char[] m_splitChars = new char[] {'\t'};
	
	private Dictionary<int, string> m_lineDict = new Dictionary<int, string>();
	public Dictionary<int, string> LineDict
	{
		get { return m_lineDict; }
	}

	public Model GetModel(int id)
	{
		if(null == m_dict)
		{
			// The warning includes the loaded file's index when one was given.
			if(m_index == string.Empty || m_index == null)
				Debug.LogWarning("DictHeroGatherAttriData m_dict Is Null");
			else
				Debug.LogWarning("hero_gather_attri_data_" + m_index + " m_dict Is Null");
			return null;
		}
		if(m_dict.ContainsKey(id))
		{
			return m_dict[id];
		}
		return null;
	}

	private StringBuilder m_keySB = new StringBuilder();

	/// <summary>
	/// Starts at "-1", which GetFileName never produces, so the first Load always reads.
	/// </summary>
	private string m_curloadFile = "-1";  //加载的文件名

	private string GetFileName(string index)
	{
		return string.Format("hero_gather_attri_data_{0}.txt", index);
	}

	public void Load(string index, DictString_LoadFinishedCallBack callBack)
	{
		string file = GetFileName(index);
		// Repeating the same index does nothing: the previous dictionary is kept, and the new
		// callback is neither stored nor called.
		if (m_curloadFile == file)
			return;

		m_curloadFile = file;
		m_loadFinishedCallBack = callBack;

		if(m_keySB != null)
		{
			m_keySB.Remove(0,m_keySB.Length);
		}
		m_index=index;
		m_keySB.Append("Dict/");
		if(!m_keySB.ToString().EndsWith("/"))
		{
			m_keySB.Append("/");
		}
		// Index "3" reads Dict/hero_gather_attri_data_3.txt. An empty index reads
		// hero_gather_attri_data.txt, while m_curloadFile records hero_gather_attri_data_.txt.
		if(index != string.Empty)
		{
			m_keySB.Append(file);
		}
		else
		{
			m_keySB.Append("hero_gather_attri_data.txt");
		}
		// An empty table replaces the previous file's rows before the reader starts.
		m_dict = new Dictionary<int, Model>();
		DictFileReader reader = new DictFileReader(m_keySB.ToString(), DoParse);
		
	}
	
	/// <summary>
	/// Reads until ReadLine returns null or a blank line. Every line must have fifteen tab-separated columns.
	/// </summary>
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		do
		{
			string lineString = fileReader.ReadLine();
			if(null == lineString || lineString.Length <= 0)
				break;
			string[] values = lineString.Split(m_splitChars);
			if(null == values || values.Length <= 0)
				break;
			Model model = new Model();
			//id
			model.id = DictTypeConvert.ParseInt(values[0]);
			//heroId
			model.heroId = DictTypeConvert.ParseInt(values[1]);
			//giftLevel
			model.giftLevel = DictTypeConvert.ParseInt(values[2]);
			//hp
			model.hp = DictTypeConvert.ParseDouble(values[3]);
			//attack
			model.attack = DictTypeConvert.ParseDouble(values[4]);
			//phyDefence
			model.phyDefence = DictTypeConvert.ParseDouble(values[5]);
			//magDefence
			model.magDefence = DictTypeConvert.ParseDouble(values[6]);
			//criteRate
			model.criteRate = DictTypeConvert.ParseDouble(values[7]);
			//antiCriteRate
			model.antiCriteRate = DictTypeConvert.ParseDouble(values[8]);
			//blockRate
			model.blockRate = DictTypeConvert.ParseDouble(values[9]);
			//antiBlockRate
			model.antiBlockRate = DictTypeConvert.ParseDouble(values[10]);
			//accuRate
			model.accuRate = DictTypeConvert.ParseDouble(values[11]);
			//dodgeRate
			model.dodgeRate = DictTypeConvert.ParseDouble(values[12]);
			//damageRate
			model.damageRate = DictTypeConvert.ParseDouble(values[13]);
			//mitigate
			model.mitigate = DictTypeConvert.ParseDouble(values[14]);
			// On a duplicate id the first row stays and later ones are only logged.
			if(!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
			}
			else
			{
				Debug.LogError("DictHeroGatherAttriData Parse:Same Key = " + model.id);
			}
		}
		while(true);
		if(null != m_loadFinishedCallBack)
		{
			// The callback receives the fixed string "text", not the file name.
			m_loadFinishedCallBack("text");
		}
	}

	public Model GetModelFromFile(int heroId, int id)
	{
		// The heroId picks the file, so heroId 7 reads hero_gather_attri_data_7.txt. m_dict,
		// m_index and m_curloadFile are left untouched.
		string path = "Dict/" + GetFileName(""+heroId);
		if(!path.EndsWith("/"))
		{
			path += "/";
		}
		// Stays null unless the reader's callback has run and found the id by the time the
		// constructor returns.
		Model retModel = null;
		DictFileReader reader = new DictFileReader(path, delegate(DictFileReader fileReader)
		{
			retModel = DoParseById(fileReader, id);
		}
		);
		return retModel;
	}	

	private Model DoParseById(DictFileReader fileReader, int id)
	{
		while(true)
		{
			string lineString = fileReader.ReadLine();
			if(null == lineString || lineString.Length <= 0)
				break;
			// The id must be followed by a tab, so id 5 matches "5\t..." but not "50\t...". The
			// first such line wins, and scanning stops at the first blank line.
			if(lineString.StartsWith("" + id + "\t"))
			{
				return ParseModel(lineString);
			}
		}
		return null;
	}

	private Model ParseModel(string strLine)
	{
		// Uses the same column layout as DoParse, but returns the row instead of storing it.
		string[] values = strLine.Split('\t');
		if(null == values || values.Length <= 0)
			return null;
		Model model = new Model();
		//id
		model.id = DictTypeConvert.ParseInt(values[0]);
		//heroId
		model.heroId = DictTypeConvert.ParseInt(values[1]);
		//giftLevel
		model.giftLevel = DictTypeConvert.ParseInt(values[2]);
		//hp
		model.hp = DictTypeConvert.ParseDouble(values[3]);
		//attack
		model.attack = DictTypeConvert.ParseDouble(values[4]);
		//phyDefence
		model.phyDefence = DictTypeConvert.ParseDouble(values[5]);
		//magDefence
		model.magDefence = DictTypeConvert.ParseDouble(values[6]);
		//criteRate
		model.criteRate = DictTypeConvert.ParseDouble(values[7]);
		//antiCriteRate
		model.antiCriteRate = DictTypeConvert.ParseDouble(values[8]);
		//blockRate
		model.blockRate = DictTypeConvert.ParseDouble(values[9]);
		//antiBlockRate
		model.antiBlockRate = DictTypeConvert.ParseDouble(values[10]);
		//accuRate
		model.accuRate = DictTypeConvert.ParseDouble(values[11]);
		//dodgeRate
		model.dodgeRate = DictTypeConvert.ParseDouble(values[12]);
		//damageRate
		model.damageRate = DictTypeConvert.ParseDouble(values[13]);
		//mitigate
		model.mitigate = DictTypeConvert.ParseDouble(values[14]);
		return model;
	}
}
#endregion ExportScriptFile
