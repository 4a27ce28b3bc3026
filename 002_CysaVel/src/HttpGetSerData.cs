/*
 * Fetches a JSON document from a URL on a background thread and parses it with LitJson, trying up
 * to MaxSendCount times. The caller polls SerJsonData, which each call clears and a successful
 * attempt sets, and IsFail, which is set once every attempt has failed.
 */
using UnityEngine;
using System.Net;
using supersdkUnity;
using LitJson;
using System.IO;
using System;
using System.Threading;
using System.Text;
using System.Security.Cryptography.X509Certificates;

public class HttpGetSerData
{
    public LitJson.JsonData SerJsonData { get; set; }
    public bool IsFail { get; set; }
    private const int MaxSendCount = 10;
    public void GetDownFileUrl(string serUrl)
    {
        SerJsonData = null;
        Thread m_thread = new Thread(() =>
        {
            int sendCount = 0;
            string code = string.Empty;
            IsFail = false;
            // Retries follow at once, with no delay between attempts.
            while (true)
            {
                sendCount++;
                HttpWebResponse response = null;
                try
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.CreateDefault(new Uri(serUrl));
                    request.Method = "GET";
                    request.Timeout = 60000;
                    request.ServicePoint.Expect100Continue = false;
                    request.ServicePoint.ConnectionLimit = 500;

                    if (serUrl.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                    {
                        ServicePointManager.ServerCertificateValidationCallback +=
                          new System.Net.Security.RemoteCertificateValidationCallback((o, certificate, chain, errors) => { return errors == System.Net.Security.SslPolicyErrors.None; });


                    }
                    // GetResponse throws a WebException for failed requests and error status
                    // codes, which leaves response null so that the loop retries.
                    response = request.GetResponse() as HttpWebResponse;
                    StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                    code = sr.ReadToEnd();
                    Debug.Log(code.ToString());
                    sr.Close();
                    sr.Dispose();
                    response.Close();
                }
                catch (WebException e)
                {
                    CysaVel.LogFact.Inst().LogMsg("httpUtil:" + e.ToString());
                }
                if (null != response)
                {
                    // A non-null response means the body was read; parsing happens outside the
                    // try, so invalid JSON is not retried.
                    SerJsonData = JsonMapper.ToObject(code);
                    break;
                }
                else
                {
                    if (sendCount < MaxSendCount)
                    {
                        continue;
                    }
                    else
                    {
                        // Reached after the tenth failed attempt.
                        IsFail = true;
                        CysaVel.LogFact.Inst().LogMsg("获取不到数据");
                        break;
                    }
                }
            }
        });
        m_thread.IsBackground = true;
        m_thread.Start();
    }
}
