/*
 * Holds one received cast packet until it is handed to OnSCCastExport, with a timer as fallback.
 * Init stores the data and schedules a timeout that passes this object to the supplied handler;
 * each named export method goes through Export, and hasExport makes the hand-off happen at most
 * once. Clear marks the object done and cancels the timer without handing the data on.
 */
using CysaVel.PB;

namespace Battle.Engine
{
    public class RemoteDataExporter : BattleObject
    {
        private bool hasExport;
        public delegate void ProtectedHandler(RemoteDataExporter data);
        private RemoteDataExporter.ProtectedHandler protectedHandler;
        private TimeEnentHandler protectedTimeDataExport;
        public RemoteDataExporter()
        {
        }
        public BattleOneCastData data
        {
            get;
            private set;
        }

        public System.Int32 skillId
        {
            get;
            private set;
        }
        public System.Int32 releaseId
        {
            get;
            private set;
        }
        public System.Single recieveTime
        {
            get;
            private set;
        }
        public void Init(BattleOneCastData data, float time, ProtectedHandler protectedHandler)
        {
            this.skillId = data.skillId;
            this.releaseId = data.releaseId;
            this.data = data;
            this.recieveTime = time;
            // Reset so a reused exporter can export again.
            this.hasExport = false;
            this.protectedHandler = protectedHandler;
            // The timeout config is scaled by 0.001 for the timer, e.g. 3000 gives 3.0. What
            // happens on timeout is up to the handler.
            this.protectedTimeDataExport = SceneManager.Instance.m_battleEngine.timeEventManager.CreateEvent(this.InnerProtectedTimeDataExport, SceneManager.Instance.sceneConfigData.skillAndReleaseAndMoveTimeout * .001d);
        }
        private void InnerProtectedTimeDataExport()
        {
            this.protectedHandler(this);
        }
        public void ProtectedTimeDataExport()
        {
            this.Export();
        }
        internal void OldDataExport()
        {
            this.Export();
        }
        internal void YieldDataExport()
        {
            this.Export();
        }
        internal void RemaindDataExport()
        {
            this.Export();
        }

        internal void Clear()
        {
            // Already exported or cleared, so the timer is gone.
            if (this.hasExport)
            {
                return;
            }
            this.hasExport = true;
            SceneManager.Instance.m_battleEngine.timeEventManager.Delete(this.protectedTimeDataExport);
            this.protectedTimeDataExport = null;
        }

        private void Export()
        {
            if (this.hasExport)
            {
                return;
            }
            // Set before forwarding, so a second call from any entry point returns at once.
            this.hasExport = true;
            SceneManager.Instance.m_netReceiveManger.OnSCCastExport(this.data);
            // Cancels the fallback so the handler cannot fire after the data has gone out.
            SceneManager.Instance.m_battleEngine.timeEventManager.Delete(this.protectedTimeDataExport);
            this.protectedTimeDataExport = null;
        }
    }
}
