/*
 * Unity component that passes a download request to the SDK and receives its progress messages.
 * Along with the request it sends this GameObject's name and the callback method's name, so the
 * SDK can call OnSDKObbDownloadInfoCallBack.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DownloadObbCallBack : MonoBehaviour
{
    public Action<string> onSdkInfoCallBack;

    public DownloadObbCallBack()
    {

    }

    // target_obb_path //游戏资源存储路径
    // target_obb_name //下载成功的obb文件名
    // target_obb_url// 下载Url
    public void DownloadFile(string fileUrl,string fileName, string savePath, int fileAmount)
    {
        string url = fileUrl + fileName;
        Dictionary<string, string> param = new Dictionary<string, string>();
        param.Add("ext", "download_obb");
        param.Add("target_obb_path", savePath);
        param.Add("target_obb_name", fileName);
        for (int i = 0; i < fileAmount; i++)
        {
            // One URL per part with the index appended, e.g. fileName "data.obb" with 2 parts
            // gives fileUrl + "data.obb0" and fileUrl + "data.obb1".
            param.Add("target_obb_url" + i, url + i);
        }
        // These must match this object's name and the callback method below for the SDK to reach
        // them.
        param.Add("camera_obj", this.gameObject.name);
        param.Add("callback", "OnSDKObbDownloadInfoCallBack");

        supersdkUnity.SuperSDKUnity3D.call("extend_call", param);
    }

    public void OnSDKObbDownloadInfoCallBack(string data)
    {
        // Messages are dropped while no handler is attached, as after DownloadReleaseSDK.
        if (onSdkInfoCallBack != null)
            onSdkInfoCallBack(data);
    }

    public void ResetDownload(string fileName)
    {
        Dictionary<string, string> param = new Dictionary<string, string>();
        param.Add("ext", "reset_download_obb");
        param.Add("target_obb_name", fileName);
        supersdkUnity.SuperSDKUnity3D.call("extend_call", param);
    }
}
