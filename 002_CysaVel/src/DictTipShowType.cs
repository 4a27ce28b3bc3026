/*
 * Loads the tip display settings from tip_show_type.txt into a dictionary keyed by channel rather
 * than by an id column. Load builds the path and passes DoParse to a DictFileReader. DoParse reads
 * channel, show list and speed from each row and keeps the first row for each channel. It then
 * invokes the stored callback with the file name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DictTipShowType
{
    /// <summary>
    /// 弹出条通用字段
    /// </summary>
    [Serializable]
	public class Model
	{
		public int channel;              //  频道                
		public List<int> showList;       //  展示内容                
		public double speed;              //  滚动速度                

		/// <summary>
		/// Shallow copy: showList is shared between the original and the clone.
		/// </summary>
		public virtual Model Clone()
		{
			return this.MemberwiseClone() as Model;
		}
	}
	
	private Dictionary<int ,Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictTipShowType()
	{
	}

	public Dictionary<int,Model> Dict
	{
		get { return m_dict; }
	}

	/// <summary>
	/// The key is the channel number. Null comes back when m_dict is unloaded, which is logged, and
	/// when the channel has no row.
	/// </summary>
	public Model GetModel(int channel)
	{
		if( m_dict == null )
		{
			Debug.LogError("DictTipShowType m_dict Is Null");
			return null;
		}
		if (m_dict.ContainsKey(channel))
		{
			return m_dict[channel];
		}
		else
		{
			return null;
		}
	}

	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		string wholeFile = path;
		if (!wholeFile.EndsWith("/"))
		{
			wholeFile = wholeFile + "/";
		}
		wholeFile = wholeFile + GetFileName();

        DictFileReader fileReader = new DictFileReader(wholeFile, DoParse);
	}
	
	public string GetFileName()
	{
		return "tip_show_type.txt";
	}

    private void DoParse(DictFileReader fileReader)
    {
	    m_dict = new Dictionary<int ,Model>();
		while (true)
		{
			string[] fields = fileReader.ReadRow();
            if (fields == null || fields.Length == 0)
				break;
	
            Model model = new Model();
			model.channel = DictTypeConvert.ParseInt(fields[0]);
			model.showList = DictTypeConvert.ParseArrayInt(fields[1]);
			// speed is the only double column here and is read from the third field.
			model.speed = DictTypeConvert.ParseDouble(fields[2]);
		    if( !m_dict.ContainsKey(model.channel) )
		    {
    			m_dict.Add(model.channel, model);
            }
            else
            {
                Debug.LogError("DictTipShowType Parse:Same Key = " + model.channel);
            }
        }
		// The callback runs only after every row is in m_dict, so listeners see the full table.
		if (m_loadFinishedCallBack != null)
			m_loadFinishedCallBack(this.GetFileName());
    }

}
