/*
 * Error codes recorded while the way is enabled are kept as ErrorModels in the inherited queue.
 * Once IsMaxSaveQuene reports the count at its limit, the oldest entry is dropped first. Each kept
 * model later becomes a JSON entry of type "error".
 */
using CysaVel.PB;

/// <summary>
/// Keeps the error codes the server answered with, each with the scene and time.
/// </summary>
public class ErrorWay : StatWayBase
{
    public class ErrorModel : StatWayModel
    {
        public int errorCode;
        public long time;
    }

    public ErrorWay(SCGetStatisticsInfo info) : base(StatWayEnum.ErrorWay, info)
    {
    }

    public void RecordError(int errorCode)
    {
        // When the way is disabled or has no queue, the error is dropped, not held for later.
        if (!EnableWay || m_saveQueues == null)
        {
            return;
        }
        if (IsMaxSaveQuene(m_saveQueues.Count))
        {
            m_saveQueues.Dequeue();
        }
        m_saveQueues.Enqueue(new ErrorModel() { errorCode = errorCode, time = ServerTimerTool.ServerUtcNow, sceneName = GetSceneName });
    }

    protected override void CreatNewSlowNetWorkJson(StatWayModel model, LitJson.JsonData json)
    {
        base.CreatNewSlowNetWorkJson(model, json);
        ErrorModel m = model as ErrorModel;
        json["type"] = "error";
        json["errorCode"] = m.errorCode;
        json["time"] = m.time;
        json["scene"] = m.sceneName;
    }
}
