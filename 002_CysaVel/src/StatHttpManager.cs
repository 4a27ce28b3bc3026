/*
 * Uploads statistics JSON to a fixed HTTP endpoint from a background thread. Callers hand data to
 * AddSubmitData, which queues it under m_sendLock. The worker thread, started when the singleton
 * is first created, takes one item at a time and posts it as UTF-8 JSON. A failed post is retried
 * up to a fixed limit, after which the item is dropped. Release stops the worker and discards
 * unsent data, and the next access to Instance creates a new manager and thread.
 */
using System.Threading;
using System.Net;
using System.Text;
using System.Collections.Generic;
using CysaVel;
using supersdkUnity;
using LitJson;
using UnityEngine;

public class StatHttpManager
{
    private static StatHttpManager m_instance;

    public static StatHttpManager Instance
    {

        get
        {
            if (m_instance == null)
            {
                m_instance = new StatHttpManager();
                m_instance.Init();
            }
            return m_instance;
        }
    }
    public readonly object m_EndLock = new object();
    Thread m_thread;
    string url = "http://track.example/client";
    Queue<JsonData> DataQueues = new Queue<JsonData>();
    public readonly object m_sendLock = new object();
    /// <summary>
    /// The number of attempts for the current item, reset to 0 before each new item.
    /// </summary>
    int m_sendCount;

    WebClient webClient = new ShortWebClient();

    private void Init()
    {
        m_End = false;
        m_thread = new Thread(WebSubmitData);
        m_thread.Start();
    }

    public static void Release()
    {
        if (m_instance != null)
        {
            m_instance.Destory();
        }
        m_instance = null;
    }

    private void Destory()
    {
        lock (m_EndLock)
        {
            // m_End makes the worker return at the top of its next outer iteration; the thread is
            // also aborted directly below.
            m_End = true;
        }

        if (m_thread != null)
        {
            m_thread.Abort();
            m_thread = null;
        }

        webClient = null;
        if (DataQueues != null)
        {
            DataQueues.Clear();
            DataQueues = null;
        }
    }
    bool m_End { get; set; }
    public void AddSubmitData(JsonData d)
    {
        lock (m_sendLock)
        {
            DataQueues.Enqueue(d);
        }

    }
    void WebSubmitData()
    {
        while (true)
        {
            JsonData d = null;
            m_sendCount = 0;
            if (m_End)
            {
                return;
            }
            lock (m_sendLock)
            {
                // Only the dequeue is done under the lock; the upload runs outside it, so
                // AddSubmitData does not wait on network calls.
                if (DataQueues.Count > 0)
                {
                    d = DataQueues.Dequeue();
                }
            }
            if (d == null)        // 没有需要上传的数据
            {
                // When the queue is empty, the worker polls every 100 ms.
                Thread.Sleep(100);
                continue;
            }
            while (true)          // 有需要发送的数据，开始发送   发送失败进行发送限制
            {
                m_sendCount++;
                byte[] result = null;
                try
                {
                    string method = "POST";
                    webClient.Headers.Add("Content-type", "application/json; charset=utf-8");
                    var buffer = Encoding.UTF8.GetBytes(d.ToJson().ToString());
                    result = webClient.UploadData(url, method, buffer);
                    LogFact.Inst().LogMsg("->" + "<color=#00EEEE>" + d.ToJson() + "</color>");
                }
                catch (WebException ex)
                {
                    CysaVel.LogFact.Inst().LogWarning("WebSubmitData Error:" + ex.ToString());
                }

                // A null result means the upload threw a WebException. The item is retried at
                // once, with no delay, until MaxSendCount attempts are used: after 10 failures in
                // a row the item is dropped and the worker moves on to the next one.
                if (result != null)
                {
                    ResponseHandle(result);
                    break;
                }
                else
                {
                    if (m_sendCount >= MaxSendCount())
                    {
                        break;
                    }
                }
            }
        }
    }
    private void ResponseHandle(byte[] d)
    {
        LogFact.Inst().LogMsg("->" + "<color=#00EEEE>" + "statistics http WebSubmitData Callback：" + Encoding.UTF8.GetString(d) + "</color>");
    }
    private int MaxSendCount()
    {
        return 10;
    }
}
