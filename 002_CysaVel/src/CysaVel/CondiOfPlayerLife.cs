/*
 * Win condition that stays met while every player actor keeps its hp ratio at or above a
 * configured fraction. Start runs a coroutine that waits three seconds, then checks all players
 * once per second. The first player below the fraction clears satisfy, notifies and stops the loop
 * for good. SetParam must run before Start, as OnUpdate and GetDesc read myParam.
 */
using UnityEngine;
using System.Collections.Generic;
using Battle;

namespace CysaVel
{
    public class CondiOfPlayerLife : CondiBase
    {
        public new const DictCopyTargetEnum TYPE = DictCopyTargetEnum.AllPlayerLife;
        private Coroutine crt;
        private Param myParam;

        public CondiOfPlayerLife()
            : base(DictCopyTargetEnum.AllPlayerLife, new Param())
        {
        }

        public override void Start()
        {
            base.Start();
            param.Clear();
            crt = RunCoroutine.Run(OnUpdate());
        }

        public override void End()
        {
            RunCoroutine.Stop(crt);
            base.End();
        }

        void SetNoFinish()
        {
            if (SceneManager.Instance.m_battleEngine.roomData.init_attackers[0].mainHero.isDead)
            {
                (param as Param).satisfy = false;
            }
        }

        public override void SetParam(string confiParam)
        {
            base.SetParam(confiParam);
            this.myParam = this.param as Param;
        }

        public override CondiOut GetCondiOut()
        {
            CondiOut condiOut = base.GetCondiOut();
            condiOut.satisfy = (param as Param).satisfy;
            condiOut.desc = GetTxtColor(condiOut.satisfy) + GetDesc();
            return condiOut;
        }

        public override string GetDesc()
        {
            DictCopyTarget.Model mdl = DictDataManager.Instance.dictCopyTarget.GetModel((int)DictCopyTargetEnum.AllPlayerLife);
            // Prints the fraction as a truncated whole percentage, e.g. 0.5 becomes "50%".
            return string.Format(mdl.desc, (int)(myParam.percent * 100) + "%");
        }

        private IEnumerator<WaitForSeconds> OnUpdate()
        {
            yield return new WaitForSeconds(3f);
            while (true)
            {
                foreach (KeyValuePair<long, Battle.ViewActor> kv in SceneManager.Instance.m_battleView.Players)
                {
                    // Example: percent 0.3 with a player at 250 of 1000 hp gives 0.25 < 0.3, which
                    // fails the condition.
                    if (kv.Value.instHeroData.heroAttribtueManager.hp / kv.Value.instHeroData.heroAttribtueManager.maxHp.value < myParam.percent)
                    {
                        myParam.satisfy = false;
                        break;
                    }
                }
                if (!myParam.satisfy)
                {
                    NotifyChange();
                    break;
                }
                yield return new WaitForSeconds(1);
            }
            yield break;
        }

        public class Param : CondiParamBase
        {
            public float percent = 1f;
            public bool satisfy = true;

            public override void Clear()
            {
                // The whole config string is the fraction, e.g. "0.3", and Clear restores satisfy
                // to true on each Start.
                this.percent = float.Parse(ConfigParam);
                this.satisfy = true;
                base.Clear();
            }
        }
    }
}
