/*
 * Computes a file's MD5 as uppercase hex with no separators. It can compare that value with text
 * stored in a file, or write it to a "_md5.txt" file beside the source file.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// 计算文件的MD5
/// </summary>
public class MD5Tools
{
	public string SavefileMD5Path = string.Empty;
	public MD5Tools()
	{

	}
	/// <summary>
	/// 计算文件md5码值是否一致
	/// </summary>
	public bool CompareFileMd5(string filePath, string txtPath)
	{
		// 计算该文件的Md5值 与 服务器上的Md5进行比较
		string strMd51 = getMD5ByMD5CryptoService(filePath);
		string strMd52 = File.ReadAllText(txtPath);

		Debug.LogError((strMd51 != strMd52) ? "不一样" : "一样");
		// The comparison is exact and case-sensitive, so the stored text must be uppercase hex
		// with no extra whitespace.
		return strMd51 == strMd52;

	}

	/// <summary>
	/// 将文件md5码值保存到本地txt文件中
	/// </summary>
	public void SaveMD5()
	{
		string strMd5 = getMD5ByMD5CryptoService(SavefileMD5Path);

		FileStream fs = File.OpenRead(SavefileMD5Path);

		// The name keeps its leading separator. For "/data/a.zip" this gives "/a.zip" and then
		// "/a", so the result is written to "/data/a_md5.txt".
		string name = fs.Name.Substring(fs.Name.LastIndexOfAny(new char[] { '\\', '/' }));
		string outName = name.Substring(0, name.LastIndexOf("."));

		DirectoryInfo dir = Directory.GetParent(SavefileMD5Path);
		string saveP = dir.FullName + outName + "_md5.txt";
		File.WriteAllText(saveP, strMd5, Encoding.Default);
		fs.Dispose();
		fs.Close();
		fs = null;
		Debug.LogError(strMd5 + "保存文件放在" + saveP);


	}
	/// <summary>
	/// 计算文件的MD5
	/// </summary>
	public static string getMD5ByMD5CryptoService(string path)
	{
		// A missing path raises ArgumentException, which both instance methods pass on to their
		// caller.
		if (!File.Exists(path))
		{
			throw new ArgumentException(string.Format("<{0}>, 不存在", path));
		}
		FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
		MD5CryptoServiceProvider md5CryptoService = new MD5CryptoServiceProvider();
		byte[] hash = md5CryptoService.ComputeHash(stream);
		// BitConverter yields pairs such as "9E-10-…", and removing the dashes leaves 32 hex
		// characters.
		string strMd5 = BitConverter.ToString(hash);
		strMd5 = strMd5.Replace("-", string.Empty);
		md5CryptoService.Clear();
		stream.Dispose();
		stream.Close();
		stream = null;
		return strMd5;
	}
}
