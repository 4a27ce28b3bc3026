/*
 * Deletes and writes local files, logging exceptions instead of throwing them. WriteLocalAsset
 * removes any existing file and creates a missing directory, then hands the bytes to WriteFile,
 * which writes a string as UTF-8 and any other data as a byte array.
 */
using System;
using System.IO;
using System.Text;

public class AssetFileUtils
{
    /// <summary>
    /// Returns true only when a file was found and deleted; a missing path or a caught exception
    /// gives false.
    /// </summary>
    public static bool DeleteAsset(string strFilePath)
    {
        try
        {
            if (File.Exists(strFilePath))
            {
                File.Delete(strFilePath);
                return true;
            }
        }
        catch (System.Exception ex)
        {
            CysaVel.LogFact.Inst().LogError(ex.ToString());
        }
        return false;
    }
    //把二进制资源保存到本地
    public static bool WriteLocalAsset(string strPath, byte[] bytes)
    {
        FileInfo info = new FileInfo(strPath);
        // If an old file exists but cannot be deleted, nothing is written.
        if (info.Exists && !DeleteAsset(strPath))
            return false;
        try
        {
            // info.Exists keeps the value read before the delete, so the directory is created only
            // for a new file; an existing file already has one.
            if (!info.Exists)
                Directory.CreateDirectory(info.DirectoryName);
            WriteFile(strPath, bytes);
            return true;
        }
        catch (System.Exception e)
        {
            CysaVel.LogFact.Inst().LogError("WriteLocalAsset " + e.ToString());
        }
        return false;
    }

    public static void WriteFile(string filePath, object data)
    {
        FileStream wmFile = File.OpenWrite(filePath);
        // OpenWrite keeps the old contents, so position and length are reset; otherwise a shorter
        // write would leave stale bytes at the end.
        wmFile.Position = 0;
        wmFile.SetLength(0);
        if (data is string)
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(data as string);
            wmFile.Write(bytes, 0, bytes.Length);
        }
        else
        {
            wmFile.Write(data as byte[], 0, (data as byte[]).Length);
        }
        wmFile.Flush();
        wmFile.Close();
    }
}
