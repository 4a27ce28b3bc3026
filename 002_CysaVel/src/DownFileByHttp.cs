using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;
using System.Net;
using System.Threading;

public class DownFileByHttp {

    private Thread m_thread;
    private FileStream m_fs;
    private HttpWebRequest m_request = null;
    private HttpWebResponse m_response = null;
    public float Progress { get; private set; }
    public bool IsDone { get; private set; }
    public bool IsError { get; private set; }
    public bool IsDowning { get; private set; }
    public bool Stop { get; set; }
    /// <summary>
    /// flile is the final path, fileurl the source URL, and downfile the partial file that is
    /// appended to and later moved onto flile.
    /// </summary>
    public void ToDownFileByHttp(string flile, string fileurl,string downfile)
    {
        IsDowning = false;
        Stop = false;
        IsError = false;
        m_thread = new Thread(() =>
        {
            string finishfilePath = downfile;
            string fileurlD = fileurl;
            // OpenOrCreate keeps existing bytes, and their count becomes the resume offset.
            m_fs = new FileStream(finishfilePath, FileMode.OpenOrCreate, FileAccess.Write);
            long fsLen = m_fs.Length;
            long length = Md5Plugin.GetLength(fileurlD);
            // GetLength returns 0 after a failed or non-OK HEAD request, and that ends the
            // download as an error.
            if (length == 0)
            {
                Debug.LogError("网络文件获取不到");
                IsError = true;
                Releasefs();
                return;
            }
            if (fsLen < length)
            {
                m_fs.Seek(fsLen, SeekOrigin.Begin);
                Stream stream = null;
                try
                {
                    if (null != m_request)
                    {
                        m_request.Abort();
                        m_request = null;
                    }
                    m_request = WebRequest.Create(fileurlD) as HttpWebRequest;
                    // Requests bytes from the offset to the end; for example, with 4096 bytes on
                    // disk the server is asked for bytes=4096-.
                    m_request.AddRange((int)fsLen);
                    if (fileurlD.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                    {
                        // The added callback accepts a certificate only when validation found no
                        // errors.
                        ServicePointManager.ServerCertificateValidationCallback +=
                            new System.Net.Security.RemoteCertificateValidationCallback((o, certificate, chain, errors) => { return errors == System.Net.Security.SslPolicyErrors.None; });
                    }
                    if (null != m_response)
                    {
                        m_response.Close();
                        m_response = null;
                    }
                    m_response = (HttpWebResponse)m_request.GetResponse();
                    stream = m_response.GetResponseStream();
                    // ReadTimeout is in milliseconds, so a stalled read throws after 20 seconds
                    // into the inner catch below.
                    stream.ReadTimeout = 20000;
                    byte[] btData = new byte[1024];
                    int readCount = stream.Read(btData, 0, btData.Length);
                    // The loop ends at the end of the stream, when the file reaches the remote
                    // length, or when Stop is set from another thread.
                    while (readCount > 0 && fsLen < length)
                    {
                        if (Stop)
                        {
                            break;
                        }
                        IsDowning = true;
                        m_fs.Write(btData, 0, readCount);
                        fsLen += readCount;
                        // For example, 512 of 2048 bytes gives 0.25, and a complete file gives 1.
                        Progress = (float)fsLen / length;
                        try
                        {
                            readCount = stream.Read(btData, 0, btData.Length);
                        }
                        catch (Exception)
                        {
                            Debug.LogError("读取错误：  out time");
                            Stop = true;
                            IsError = true;
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Debug.LogError("下载中断，收到错误信息：" + ex.Message);
                    IsError = true;
                }
                finally
                {
                    // The file is flushed and closed first, so the partial data stays on disk for
                    // a later resume even after an error or Stop.
                    Releasefs();
                    if (null != stream)
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                    if (null != m_response)
                    {
                        m_response.Close();
                        m_response = null;
                    }
                    if (null != m_request)
                    {
                        m_request.Abort();
                        m_request = null;
                    }

                    // A short download is only logged here; the partial file is kept for resuming.
                    if (fsLen != length)
                    {
                        Debug.LogError("finally  下载中断，停止下载");
                    }
                    IsDowning = false;
                }
            }
            else
            {
                // The partial file already holds at least the remote length, so it is treated as
                // complete; if it is longer, the size check below logs a mismatch and nothing is
                // moved.
                Releasefs();
                Progress = 1;
            }

            if (Progress == 1)
            {
                // The move runs only when the sizes match exactly.
                if (fsLen == length)
                {

                    if (File.Exists(downfile))
                    {
                        try
                        {
                            // File.Move throws if flile already exists. IsDone is set when the
                            // final file stands, moved or already there; otherwise IsError is set.
                            File.Move(downfile, flile);
                        }
                        catch (Exception ex)
                        {
                            Debug.LogError("移动文件中断：" + ex.Message);
                        }
                        IsDone = File.Exists(flile);
                        IsError = !IsDone;
                    }
                }
                else
                {
                    Debug.LogError("下载的文件有问题  和网站上的大小不一样");
                }
            }
        });
        // A background thread does not keep the application running when the rest of it exits.
        m_thread.IsBackground = true;
        m_thread.Start();
    }

    /// <summary>
    /// Flush and close the file stream.
    /// </summary>
    private void Releasefs()
    {
        try
        {
            if (null != m_fs)
            {
                m_fs.Flush();
                m_fs.Close();
                m_fs.Dispose();
                m_fs = null;
            }
        }
        catch (Exception ex)
        {
            Debug.LogError("Releasefs，收到错误信息：" + ex.Message);
        }
    }
    /// <summary>
    /// Release this instance. dispose thread
    /// </summary>
    public void Release()
    {
        IsDone = false;
        IsDowning = false;
        // Stop makes a running loop break; Abort then raises ThreadAbortException in the thread,
        // which still runs its finally block to close the file and request.
        Stop = true;
        if (null != m_thread)
        {
            if (m_thread.IsAlive) m_thread.Abort();
            m_thread = null;
        }
    }
}
