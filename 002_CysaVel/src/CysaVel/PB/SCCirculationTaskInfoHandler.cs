/*
 * Casts the packet to SCCirculationTaskInfo, forwards it to
 * RingTaskManager.Instance.RecvRingTaskInfo, and then returns whatever the base Execute returns.
 */
namespace CysaVel.PB
{
    public class SCCirculationTaskInfoHandler : Ipacket
	{
        
	    #region

        public SCCirculationTaskInfoHandler()
		{
		}
       
	    #endregion
		public override uint Execute(object ipacket)
		{
			SCCirculationTaskInfo e = ipacket as SCCirculationTaskInfo;
			RingTaskManager.Instance.RecvRingTaskInfo(e);

			return base.Execute(ipacket);
		}
	}
}
