/*
 * Static helpers for checking downloads: the MD5 of a file or stream as an uppercase hex string, a
 * comparison of a file's MD5 with text stored in another file, the remote size of a URL from a
 * HEAD request, and whether a local file's size matches that remote size.
 */
using UnityEngine;
using System.IO;
using System;
using System.Net;

using System.Security.Cryptography;

public class Md5Plugin
{


    public static string getMD5ByMD5CryptoService(string path)
    {
        // A missing file throws ArgumentException.
        if (!File.Exists(path))
        {
            throw new ArgumentException(string.Format("<{0}>, 不存在", path));
        }
        FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] retVal = md5.ComputeHash(file);

        string fileMD5 = BitConverter.ToString(retVal);
        // BitConverter gives pairs such as "0A-1B", and removing the dashes leaves "0A1B".
        fileMD5 = fileMD5.Replace("-", "");
        md5.Clear();
        file.Dispose();
        file.Close();
        return fileMD5;
    }

    /// <summary>
    /// Hashes from the stream's current position to its end and leaves the stream open for the
    /// caller.
    /// </summary>
    public static string getMD5ByMD5CryptoService(FileStream stream)
    {
        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] retVal = md5.ComputeHash(stream);
        string fileMD5 = BitConverter.ToString(retVal);
        fileMD5 = fileMD5.Replace("-", "");
        md5.Clear();
        return fileMD5;
    }

    public static bool CompareFileMd5(string filePath, string txtPath)
    {
        string md5 = getMD5ByMD5CryptoService(filePath);
        // The comparison is exact, so the text file must hold the uppercase hex with no extra
        // whitespace or newline.
        string md5txt = File.ReadAllText(txtPath);
        Debug.LogError(md5 == md5txt ? "一样" : "不一样");
        return md5 == md5txt;
    }

    public static long GetLength(string url)
    {
        long length = 0;
        HttpWebRequest request;
        try
        {
            request = (HttpWebRequest)WebRequest.CreateDefault(new Uri(url));
            request.Method = "HEAD";
            request.Timeout = 60000;
            request.ServicePoint.Expect100Continue = false;
            request.ServicePoint.ConnectionLimit = 500;

            if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
            {
                ServicePointManager.ServerCertificateValidationCallback +=
                    new System.Net.Security.RemoteCertificateValidationCallback((o, certificate, chain, errors) => { return errors == System.Net.Security.SslPolicyErrors.None; });
            }
            HttpWebResponse res = (HttpWebResponse)request.GetResponse();
            // Any other success status keeps length at 0, and a 200 response without a length
            // header yields -1.
            if (res.StatusCode == HttpStatusCode.OK)
            {
                length = res.ContentLength;
            }
            res.Close();
            request.Abort();
            request = null;
            return length;
        }
        catch (WebException ex)
        {
            Debug.LogError(ex.Message);
            return 0;
        }
    }

    public static bool IsContainFileLength(string file, string fileurl)
    {
        // OpenOrCreate creates an empty file when none exists, so a missing file counts as length
        // 0, and if GetLength also returns 0 after a failed request, the result is true.
        FileStream fs1 = new FileStream(file, FileMode.OpenOrCreate, FileAccess.Write); ;
        long len = fs1.Length;
        long length = GetLength(fileurl);
        fs1.Flush();
        fs1.Dispose();
        fs1.Close();
        fs1 = null;
        if (len == length)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

}
