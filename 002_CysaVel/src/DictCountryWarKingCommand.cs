/*
 * Loads the king command table, keyed by commandId, where each row carries a side flag, an office
 * ID and a text line. Load stores the callback, builds the file path and passes DoParse to
 * DictFileReader. DoParse fills a fresh m_dict and then notifies the callback with the file name.
 * GetModel reads m_dict and returns null both before loading and for unknown command IDs.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
public class DictCountryWarKingCommand
{
    private Dictionary<int, DictCountryWarKingCommand.Model> m_dict;
    public Dictionary<int, DictCountryWarKingCommand.Model> Dict { get { return m_dict; } }

    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    // 数据行类定义
    [Serializable]
	public class Model
	{
		public int commandId;//命令ID 
		public int enemyAndUs;//bool型0敌方1本国 
		public int officeId;//被指挥的官位配置表official.txt的id 
		public string commandDesc;//发言内容 经典文案 
		public virtual DictCountryWarKingCommand.Model Clone ()
		{
			return this.MemberwiseClone () as DictCountryWarKingCommand.Model;
		}
	}

    public DictCountryWarKingCommand()
    {

    }

    /// <summary>
    /// Rows are keyed by commandId, column 0, not by a separate id field.
    /// </summary>
    public DictCountryWarKingCommand.Model GetModel(int commandId)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictCountryWarKingCommand m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(commandId))
        {
            return m_dict[commandId];
        }
        else
        {
            return null;
        }
    }


	/// <summary>
	/// 加载Dict文件 
	/// </summary>
	/// <param name="path">文件夹路径</param>
	/// <param name="callBack">加载完成回调</param>
	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		string _path = path;
		if (!_path.EndsWith ("/")) {
			_path += "/";
		}
		_path += this.GetFileName ();
		// 加载数据文件
		DictFileReader fileReader = new DictFileReader(_path, DoParse);
	}

	/// <summary>
	/// 获取Dict文件名
	/// </summary>
	public string GetFileName()
	{
		return "country_war_king_command.txt";
	}

	// 处理解析
	private void DoParse(DictFileReader fileReader)
	{
        m_dict = new Dictionary<int, DictCountryWarKingCommand.Model>();
		while (true)
		{
			string[] line = fileReader.ReadRow();
			// A null or empty row ends parsing. Each earlier row must hold at least four columns.
			if (line == null || line.Length == 0)
				break;
			DictCountryWarKingCommand.Model model = new DictCountryWarKingCommand.Model();
			model.commandId = DictTypeConvert.ParseInt (line [0]);
			model.enemyAndUs = DictTypeConvert.ParseInt (line [1]);
			model.officeId = DictTypeConvert.ParseInt (line [2]);
			// The description column is read with ParseString, while the other three columns go
			// through ParseInt.
			model.commandDesc = DictTypeConvert.ParseString (line [3]);
			// A repeated commandId keeps the first row; later ones are dropped with an error log.
			if( !m_dict.ContainsKey(model.commandId) )
			{
				m_dict.Add(model.commandId, model);
			}
			else
			{
				Debug.LogError("DictCountryWarKingCommand Parse:Same Key = " + model.commandId);
			}
		}
		// 解析成功回调
		if (m_loadFinishedCallBack != null)
		{
			// The callback receives the file name, so one handler shared by several tables can
			// tell which one finished.
			m_loadFinishedCallBack(this.GetFileName());
		}
	}

}
