/*
 * Pauses or resumes the battle through the time scale. A pauseOrNot of 0 calls ResumeTimeScale,
 * any other integer sets the scale to 0, and the action always reports done at once.
 */
namespace Battle.Engine
{
    /// <summary>
    /// 战斗暂停与恢复逻辑处理
    /// </summary>
	public class EngineExeBattlePauseCtrl : EngineExeAction
	{
        public EngineExeBattlePauseCtrl()
		{

		}

		protected override bool OnActionStart(BaseTrigger trigger)
		{
            //1: 暂停, 0: 恢复
            string bpause = vals["pauseOrNot"];
            int pauseFlag = int.Parse(bpause);

            if (pauseFlag == 0)
            {
                SceneManager.Instance.ResumeTimeScale();
            }
            else
            {

                 SceneManager.Instance.SetTimeScale(0f);
            }
            
			return true;
		}
	}
}
