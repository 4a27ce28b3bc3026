/*
 * Reads chat_prompt.txt into id-keyed rows, each pairing a keyword with a prompt text. Load builds
 * the path and passes DoParse to a DictFileReader. DoParse converts every row and then calls the
 * stored callback with the file name. Callers read rows through GetModel or the Dict property
 * after that callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class DictChatPrompt
{
	[Serializable]
	public class Model
	{
    public int id;//	int
    public string keyword;//	string
    public string prompt;//	string

		/// <summary>
		/// Returns a member-wise copy. The two string fields are shared, which does no harm because
		/// strings are immutable.
		/// </summary>
		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}

	private Dictionary<int, Model> m_dict;

	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictChatPrompt()
	{
	}

    public Dictionary<int, Model> Dict
	{
		get
		{
			return m_dict;
		}
	}

    public Model GetModel(int id)
	{
		if (m_dict == null)
		{
			Debug.LogError("DictChatPrompt m_dict Is Null");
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
		return "chat_prompt.txt";
	}
	
	private void DoParse(DictFileReader fileReader)
	{
        m_dict = new Dictionary<int, Model>();
		while (true)
		{
			string[] rowValus = fileReader.ReadRow();
			// Reading stops at the first null or empty row. Each other row must have at least
			// three values.
			if (rowValus == null || rowValus.Length == 0)
			{
				break;
			}
			
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(rowValus[0]);
            // Both text columns go through ParseTextString, while the id column goes through
            // ParseInt.
            model.keyword = DictTypeConvert.ParseTextString(rowValus[1]);
            model.prompt = DictTypeConvert.ParseTextString(rowValus[2]);

            // A repeated id keeps the first row and logs the rest.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictChatPrompt Parse:Same Key = " + model.id);
            }
		}
		
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}
}
