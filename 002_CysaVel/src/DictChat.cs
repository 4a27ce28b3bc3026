/*
 * Holds per-channel settings read from chat.txt, keyed by chatChannel rather than by an id column.
 * Load passes DoParse to a DictFileReader, and DoParse fills the dictionary before calling back
 * with the file name. GetModel returns null both before loading and for an unknown channel, but
 * only the first case is logged.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class DictChat
{
	[Serializable]
	public class Model
	{
    public int chatChannel;//	int
    public int chatCd;//	int

		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}

	private Dictionary<int, Model> m_dict;

	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictChat()
	{
	}

    public Dictionary<int, Model> Dict
	{
		get
		{
			return m_dict;
		}
	}

    /// <summary>
    /// The key is the channel number taken from column 0 of each row.
    /// </summary>
    public Model GetModel(int chatChannel)
	{
		if (m_dict == null)
		{
			Debug.LogError("DictChat m_dict Is Null");
			return null;
		}

		if (m_dict.ContainsKey(chatChannel))
		{
			return m_dict[chatChannel];
		}
		return null;
	}

	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		string filePath = path;
		if (!filePath.EndsWith("/"))
		{
			filePath += "/";
		}
		filePath += GetFileName();
		DictFileReader fileReader = new DictFileReader(filePath, DoParse);
	}
	
	public string GetFileName()
	{
		return "chat.txt";
	}
	
	private void DoParse(DictFileReader fileReader)
	{
        m_dict = new Dictionary<int, Model>();
		while (true)
		{
			// A null or zero-length row ends the table. Every other row needs at least two values.
			string[] rowValus = fileReader.ReadRow();
			if (rowValus == null || rowValus.Length == 0)
			{
				break;
			}
			
            Model model = new Model();
            model.chatChannel = DictTypeConvert.ParseInt(rowValus[0]);
            model.chatCd = DictTypeConvert.ParseInt(rowValus[1]);

            // Later rows for a channel already seen are logged and dropped, so the first row wins.
            if (!m_dict.ContainsKey(model.chatChannel))
            {
                m_dict.Add(model.chatChannel, model);
            }
            else
            {
                Debug.LogError("DictChat Parse:Same Key = " + model.chatChannel);
            }
		}
		
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}
}
