/*
 * Downloads a URL with Unity's WWW inside a coroutine on the given MonoBehaviour, writes the bytes
 * to filePath, sets IsDown, and then calls the callback.
 */
using UnityEngine;
using System;
using System.Collections;
using System.IO;
using System.Threading;

public class DownFileByWWW {

    Thread m_thread;
    public bool IsDown{get; private set;}

    public void ToDownFileByWWW(MonoBehaviour m,string filepath,string Url,Action callBack)
    {
        IsDown = false;
        m.StartCoroutine(ToDown(filepath, Url,callBack));
    }

    IEnumerator ToDown(string filePath, string Url, Action callback)
    {
        WWW www = new WWW(Url);
        yield return www;
        if (www.isDone && string.IsNullOrEmpty(www.error))
        {
            File.WriteAllBytes(filePath, www.bytes);
            www.Dispose();
            if (File.Exists(filePath))
            {
                Debug.Log("文件不存在 已经成功写入");
                IsDown = true;
            }
        }
        // The callback runs only on success; after a WWW error IsDown stays false and nothing else
        // signals the failure.
        if (IsDown && null != callback)
            callback();
    }

}
