/*
 * Loads a camera-shake table from a text file and keeps its rows in memory, keyed by id. Load
 * builds the file path and hands DoParse to a DictFileReader. DoParse reads rows until ReadRow
 * gives null or an empty array, turns each row into a Model, and then reports the file name
 * through the stored callback. GetModel and Dict only return data once DoParse has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class DictCameraShake
{
	/// <summary>
	/// One table row, with ten double columns after the int id. Clone returns a member-wise copy
	/// that callers can change without touching the shared row.
	/// </summary>
	[Serializable]
	public class Model
	{
    public int id;//	int
    public double fadeIn;//	float
    public double fadeOut;//	float
    public double magnitude;//	float
    public double roughness;//	float
    public double posX;//	float
    public double posY;//	float
    public double posZ;//	float
    public double rotX;//	float
    public double rotY;//	float
    public double rotZ;//	float

		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}

	/// <summary>
	/// Null until DoParse runs. Each parse replaces it with a new dictionary.
	/// </summary>
	private Dictionary<int, Model> m_dict;

	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictCameraShake()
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
    /// Before loading, this logs an error and returns null. An unknown id also returns null, but
    /// without a log.
    /// </summary>
    public Model GetModel(int id)
	{
		if (m_dict == null)
		{
			Debug.LogError("DictCameraShake m_dict Is Null");
			return null;
		}

		if (m_dict.ContainsKey(id))
		{
			return m_dict[id];
		}
		return null;
	}

	/// <summary>
	/// The callback is stored first because DoParse reads it at its end. A path of "Config" becomes
	/// "Config/camera_shake.txt", and "Config/" gets no second slash.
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
		DictFileReader fileReader = new DictFileReader(filePath, DoParse);
	}
	
	public string GetFileName()
	{
		return "camera_shake.txt";
	}
	
	private void DoParse(DictFileReader fileReader)
	{
        m_dict = new Dictionary<int, Model>();
		while (true)
		{
			string[] rowValus = fileReader.ReadRow();
			// The first null or empty row ends the table, and no later rows are read.
			if (rowValus == null || rowValus.Length == 0)
			{
				break;
			}
			
            // Each row needs at least 11 values, read from columns 0 to 10 in field order. A
            // shorter row throws IndexOutOfRangeException.
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(rowValus[0]);
            model.fadeIn = DictTypeConvert.ParseDouble(rowValus[1]);
            model.fadeOut = DictTypeConvert.ParseDouble(rowValus[2]);
            model.magnitude = DictTypeConvert.ParseDouble(rowValus[3]);
            model.roughness = DictTypeConvert.ParseDouble(rowValus[4]);
            model.posX = DictTypeConvert.ParseDouble(rowValus[5]);
            model.posY = DictTypeConvert.ParseDouble(rowValus[6]);
            model.posZ = DictTypeConvert.ParseDouble(rowValus[7]);
            model.rotX = DictTypeConvert.ParseDouble(rowValus[8]);
            model.rotY = DictTypeConvert.ParseDouble(rowValus[9]);
            model.rotZ = DictTypeConvert.ParseDouble(rowValus[10]);

            // For a duplicate id, the first row is kept and later rows are only logged.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
            }
            else
            {
                Debug.LogError("DictCameraShake Parse:Same Key = " + model.id);
            }
		}
		
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}
}
