/*
 * Win condition met when two bosses die within a configured number of seconds of each other, timed
 * with realtimeSinceStartup. Start resets the timestamps and subscribes to hero deaths, and End
 * unsubscribes. SetParam must run before Start, as it assigns myParam.
 */
using UnityEngine;
using System.Collections.Generic;
using Battle;

namespace CysaVel
{
    public class CondiOfKillBossTime : CondiBase
    {
        public new const DictCopyTargetEnum TYPE = DictCopyTargetEnum.KillBossTime;
        private Param myParam;

        public CondiOfKillBossTime() : base(DictCopyTargetEnum.KillBossTime, new Param())
        {

        }

        public override CondiOut GetCondiOut()
        {
            CondiOut condiOut = base.GetCondiOut();
            condiOut.satisfy = myParam.satisfy;
            condiOut.desc = GetTxtColor(condiOut.satisfy) + GetDesc();
            return condiOut;
        }

        public override void SetParam(string confiParam)
        {
            base.SetParam(confiParam);
            this.myParam = this.param as Param;
        }

        public override void Start()
        {
            base.Start();
            param.Clear();
            SceneManager.Instance.m_battleView.onHeroDead += OnActorDead;
        }

        public override void End()
        {
            SceneManager.Instance.m_battleView.onHeroDead -= OnActorDead;
            base.End();
        }

        public override string GetDesc()
        {
            DictCopyTarget.Model mdl = DictDataManager.Instance.dictCopyTarget.GetModel((int)DictCopyTargetEnum.KillBossTime);
            return string.Format(mdl.desc, myParam.timeLimit);
        }

        void OnActorDead(List<long> heroDeadGUIDS)
        {
            if (heroDeadGUIDS.Count <= 0)
                return;
            for (int i = 0; i < heroDeadGUIDS.Count; i++)
            {
                Battle.ViewActor sceneObjCtrl = SceneManager.Instance.m_battleView.GetSceneObjCtrl(heroDeadGUIDS[i]);
                if(sceneObjCtrl.isBoss)
                {
                    // A timestamp of zero or less means no boss has died yet, so the first boss
                    // death only records its time.
                    if (myParam.firstBossDie <= 0)
                    {
                        myParam.firstBossDie = Time.realtimeSinceStartup;
                    }
                    else
                    {
                        myParam.secondBossDie = Time.realtimeSinceStartup;
                        // Example: with a limit of 10, a first boss at 100.0 s and a second at
                        // 107.5 s give 7.5 < 10, so the condition is satisfied. Two bosses in one
                        // death batch give a gap of zero. The loop stops afterwards, so later
                        // deaths in the batch are not timed.
                        myParam.satisfy = (float)(myParam.secondBossDie - myParam.firstBossDie) < myParam.timeLimit;
                        NotifyChange();
                        break;
                    }
                }

            }
        }

        public class Param : CondiParamBase
        {
            public float timeLimit;
            public float firstBossDie;
            public float secondBossDie;
            public bool satisfy;

            public override void Clear()
            {
                // The config string is the limit in seconds, parsed as a float.
                this.timeLimit = float.Parse(ConfigParam);
                satisfy = false;
                firstBossDie = 0;
                secondBossDie = 0;
            }
        }
    }
}
