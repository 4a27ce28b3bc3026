/*
 * Holds one asset-list entry (path, MD5 hash, byte size and load level) and converts it to and
 * from one tab-separated line. ReadData fills an existing object, GetAssetCellByStr builds a new
 * one, and ToString writes the four fields back in the same order.
 */
using System;

/// <summary>
/// 记录Asset的一些基本信息
/// </summary>
public class AssetCell
{
	///<summary>
	///相对Asset/的路径（有后缀的）
	/// bundle/pvplayoff/code/all/Assetbundle_files.txt
	///</summary>
	public string path;

	/// <summary>
	///file md5
	///d12878cabb0b5e57dc305de34ae74ab2
	/// </summary>
	public string hashCode;

	/// <summary>
	/// 资源大小（字节）
	/// 7608  byte
	/// </summary>
	public long size;
	//0->DATA_DRIVEN ,1->DATA_FIX
	public int loadLevel;

	public AssetCell() {

	}
	public AssetCell(string path, string hashCode, long size, int level = 0)
	{
        this.path = path;
        this.hashCode = hashCode;
        this.size = size;
		this.loadLevel = level;
	}

	//assets/ABResources/Data.ab 	9b2a3c44da7fd6e3377e8213c90d492f   	151392	1
	public bool ReadData(string data) {
		// The line must split into exactly four tab fields; otherwise nothing is assigned and
		// false is returned, while a numeric field that fails to parse throws instead.
		string[] temp = data.Split('\t');
		if(temp.Length != 4) {
			return false;
		}
		this.path = temp[0];
		this.hashCode = temp[1];
		this.size = long.Parse(temp[2]);
		this.loadLevel = int.Parse(temp[3]);
		return true;
	}

	//assets/ABResources/Data.ab 	9b2a3c44da7fd6e3377e8213c90d492f   	151392	1
	public static AssetCell GetAssetCellByStr(string data)
	{
		// Same four-field rule as ReadData, but a wrong field count yields null.
		string[] temp = data.Split('\t');
		if (temp.Length != 4)
		{
			return null;
		}
		return new AssetCell(temp[0], temp[1], long.Parse(temp[2]), int.Parse(temp[3]));
	}

	public override string ToString()
	{
		return this.path + "\t" + this.hashCode + "\t" + this.size + "\t" + this.loadLevel;
	}
}
