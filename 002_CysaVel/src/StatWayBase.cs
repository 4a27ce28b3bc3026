/*
 * Defines the statistics model and the base class for statistic ways. Each way owns a queue of
 * finished models, capped by the configured saveMaximum. Subclasses fill the queue from the Record
 * hooks, and GetStatisticsResult drains it into a JSON reportList, converting each model through
 * the overridable CreatNewSlowNetWorkJson. The base hooks only check EnableWay; the concrete ways
 * supply the behaviour.
 */
using System.Collections.Generic;
using supersdkUnity;
using LitJson;
using CysaVel.PB;
/// <summary>
/// 统计数据 model 
/// </summary>
public class StatWayModel
{
    /// <summary>
    /// scene名字
    /// </summary>
    public string sceneName = string.Empty;
}
/// <summary>
/// 统计途径基类
/// </summary>
public class StatWayBase
{
    public StatWayEnum m_type;
    /// <summary>
    ///  保存统计数据队列
    /// </summary>
    protected Queue<StatWayModel> m_saveQueues;

    /// <summary>
    /// 最大可以保存的数据
    /// </summary>
    int m_maxSaveCount;
    /// <summary>
    ///  最大上报数据
    /// </summary>
    int m_submitCount;
    public StatWayBase(StatWayEnum t, SCGetStatisticsInfo info)
    {
        m_type = t;
        EnableWay = true;
        m_saveQueues = new Queue<StatWayModel>();
        if (info != null)
        {
            // Without info both limits stay 0, which means no queue cap, and nothing is submitted
            // when not on WIFI.
            m_maxSaveCount = info.saveMaximum;
            m_submitCount = info.submitNumLimit;
        }
    }
    /// <summary>
    ///  是否开启此统计
    /// </summary>
    public bool EnableWay { get; set; }
    /// <summary>
    /// 开始
    /// </summary>
    public virtual void Start()
    {

    }
    /// <summary>
    /// 结束
    /// </summary>
    public virtual void ShutDown()
    {
        if (m_saveQueues != null)
        {
            m_saveQueues.Clear();
            m_saveQueues = null;
        }
    }

    /// <summary>
    /// 统计发出的指令
    /// </summary>
    public virtual void RecordSendMsg(int csCode)
    {
        if (!EnableWay)
        {
            return;
        }
    }
    /// <summary>
    /// 统计收到的指令
    /// </summary>
    public virtual void RecordReceiveMsg(int scCode)
    {
        if (!EnableWay)
        {
            return;
        }
    }
    /// <summary>
    /// 统计慢网
    /// </summary>
    /// <param name="scCode">sc指令、http没用</param>
    /// <param name="sendTime">http发送时间、sc没用</param>
    /// <param name="t">统计慢网方式</param>
    public virtual void RecordSlowNetWork(int scCode, long sendTime = 0, SlowNetWorkWay.NETWORKTYPE t = SlowNetWorkWay.NETWORKTYPE.COUNT)
    {

        if (!EnableWay)
        {
            return;
        }
    }
    public virtual void GetStatisticsResult(JsonData data)
    {
        if (!EnableWay)
        {
            return;
        }
        if (m_saveQueues == null)
        {
            return;
        }
        int count = m_submitCount;
        // On WIFI the whole queue is drained; otherwise at most m_submitCount models are taken.
        // For example, with a limit of 20 and 50 queued, 20 are reported and 30 remain for the
        // next call.
        if (NetStatImpl.IsWifi() == "WIFI")
        {
            count = m_saveQueues.Count;
        }
        for (int i = 0; i < count; i++)
        {
            if (m_saveQueues.Count > 0)
            {
                StatWayModel m = m_saveQueues.Dequeue();

                JsonData jd = new JsonData();
                // Each model gets a fresh JsonData that the subclass override fills, and it is
                // appended to the reportList entry, which is indexed directly on data.
                CreatNewSlowNetWorkJson(m, jd);
                data["reportList"].Add(jd);
            }
            else
            {
                break;
            }
        }
    }

    protected virtual void CreatNewSlowNetWorkJson(StatWayModel model, JsonData json)
    {
        if (!EnableWay)
        {
            return;
        }
        
    }

    public virtual void ClearQueue(object data)
    {
        if (!EnableWay)
        {
            return;
        }
    }
    /// <summary>
    /// 队列已经到最大了
    /// </summary>
    protected bool IsMaxSaveQuene(int count)
    {
        // A maximum of 0 or less means no limit. With a maximum of 100 and 100 queued this returns
        // true, and the caller removes the oldest entry before adding, so the queue stays at 100.
        if (count > 0 && m_maxSaveCount > 0 && count >= m_maxSaveCount)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获取场景名字
    /// </summary>
    protected string GetSceneName
    {
        get
        {
            string tSceneName = string.Empty;
            DictScene.Model tSdata = null;
            // The current scene id is looked up in the scene dictionary, and its resource id is
            // returned; if the dictionary or the entry is missing, the result is an empty string.
            if (DictDataManager.Instance.dictScene != null && DictDataManager.Instance.dictScene.Dict != null &&
            DictDataManager.Instance.dictScene.Dict.ContainsKey(SceneManager.Instance.m_curMmoSceneId))
            {
                tSdata = DictDataManager.Instance.dictScene.Dict[SceneManager.Instance.m_curMmoSceneId];
            }
            if (tSdata != null)
            {
                tSceneName = tSdata.sence_res_id;
            }
            return tSceneName;
        }
    }
}
