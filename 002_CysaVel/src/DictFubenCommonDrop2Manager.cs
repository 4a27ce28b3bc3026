/*
 * Looks up one row of the tab-separated fuben_common_drop2 table under Dict/ by id, with no cache.
 * Each GetModelFromFile call rereads the file through DictFileReader and returns whatever the
 * parse callback assigned, or null.
 */
using UnityEngine;
using System;
#region ExportScriptFile
// <summary>
// DictFubenCommonDrop2	2
// </summary>
public class DictFubenCommonDrop2Manager
{
	public class Model
	{
		// id
		public int id;
		// showOrNot
		public int showOrNot;
		// classid
		public int classId;
		// objId
		public int objId;
		// valNum
		public int valNum;
		
		public virtual Model Clone()
		{
			// All fields are ints, so the shallow copy shares nothing with the original.
			return this.MemberwiseClone() as Model;
		}
	}
	
	private static DictFubenCommonDrop2Manager m_instance;
	public static DictFubenCommonDrop2Manager Instance
	{
		get
		{
			if(m_instance == null)
			{
				m_instance = new DictFubenCommonDrop2Manager();
				m_instance.Init();
			}
			return m_instance;
		}
	}

	private void Init()
	{
	}

	public string GetFileName()
	{
		return "fuben_common_drop2.txt";
	}

	public Model GetModelFromFile(int id)
	{
		string path = "Dict/" + GetFileName();
		if(!path.EndsWith("/"))
		{
			path += "/";
		}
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
			// Scanning stops at end of file or at the first empty line, so rows after a blank line
			// are never found.
			if(null == lineString || lineString.Length <= 0)
				break;
			// Matching on the id plus a tab means id 12 matches a line starting with "12\t" but
			// not one starting with "120\t".
			if(lineString.StartsWith("" + id + "\t"))
			{
				string[] values = lineString.Split('\t');
				if(null == values || values.Length <= 0)
					return null;
				Model model = new Model();
				//id
				model.id = DictTypeConvert.ParseInt(values[0]);
				//showOrNot
				model.showOrNot = DictTypeConvert.ParseInt(values[1]);
				//classid
				model.classId = DictTypeConvert.ParseInt(values[2]);
				//objId
				model.objId = DictTypeConvert.ParseInt(values[3]);
				//valNum
				model.valNum = DictTypeConvert.ParseInt(values[4]);
				return model;
			}
		}
		return null;
	}
}
#endregion ExportScriptFile
