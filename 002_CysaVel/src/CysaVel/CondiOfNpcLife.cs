/*
 * Win condition that stays met while a specific copy enemy keeps its hp ratio above a configured
 * fraction, with config of the form "npcId;percent". Start runs a coroutine that polls every
 * second until an actor with that copy_enemy_id exists, announces the change, then checks the
 * ratio each second. The first check at or below the fraction clears satisfy, notifies and ends
 * the coroutine, so the condition cannot recover. SetParam must run before Start, as it assigns
 * myParam.
 */
using UnityEngine;
using System.Collections.Generic;
using Battle;

namespace CysaVel
{
    public class CondiOfNpcLife : CondiBase
    {
        public new const DictCopyTargetEnum TYPE = DictCopyTargetEnum.NpcLife;
        private Coroutine crt;
        private Battle.ViewActor targetNpc;
        private Param myParam;

        public CondiOfNpcLife() : base(DictCopyTargetEnum.NpcLife, new Param())
        {

        }

        public override void Start()
        {
            base.Start();
            param.Clear();
            // A coroutine left from an earlier Start is stopped so that two loops never update the
            // same state.
            if (crt != null)
            {
                RunCoroutine.Stop(crt);
                crt = null;
            }
            this.targetNpc = null;
            this.crt = RunCoroutine.Run(this.OnUpdate());
        }

        public override void End()
        {
            RunCoroutine.Stop(this.crt);
            base.End();
        }

        public override void SetParam(string confiParam)
        {
            base.SetParam(confiParam);
            this.myParam = this.param as Param;
        }

        public override CondiOut GetCondiOut()
        {
            CondiOut condiOut = base.GetCondiOut();
            condiOut.satisfy = myParam.satisfy;
            condiOut.desc = GetTxtColor(condiOut.satisfy) + GetDesc();
            return condiOut;
        }

        public override string GetDesc()
        {
            DictCopyEnemyManager.Model mdl = DictCopyEnemyManager.Instance.GetModel(myParam.npcId);
            DictCopyTarget.Model condiMdl = DictDataManager.Instance.dictCopyTarget.GetModel((int)DictCopyTargetEnum.NpcLife);
            // The fraction prints as a truncated whole percentage, e.g. 0.5 becomes "50%".
            return string.Format(condiMdl.desc, mdl.name, ((int)(myParam.percent * 100)) + "%");
        }

        private IEnumerator<WaitForSeconds> OnUpdate()
        {
            while (null == this.targetNpc)
            {
                this.targetNpc = this.GetNpc(this.myParam.npcId,null);
                yield return new WaitForSeconds(1f);
            }
            this.NotifyChange();
            // The loop runs only while satisfied, and Clear in Start resets satisfy to true.
            while (this.myParam.satisfy)
            {
                // Example: percent 0.5 with hp 400 of 1000 gives 0.4, which is not above 0.5, so
                // the condition fails here.
                this.myParam.satisfy = (this.targetNpc.instHeroData.heroAttribtueManager.hp / this.targetNpc.instHeroData.heroAttribtueManager.maxHp.value > this.myParam.percent);
                if (!this.myParam.satisfy)
                {
                    this.NotifyChange();
                    break;
                }
                yield return new WaitForSeconds(1f);
            }
            yield break;
        }

        /// <summary>
        /// With no dictionary given, this searches the battle view's Npcs, then Enemys, then
        /// Players. It returns the first actor whose copy_enemy_id equals id, or null.
        /// </summary>
        private Battle.ViewActor GetNpc(int id, Dictionary<long, Battle.ViewActor> list = null)
        {
            Battle.ViewActor result = null;
            if (list == null)
            {
                if (null == result)
                {
                    result = this.GetNpc(id, SceneManager.Instance.m_battleView.Npcs);
                }
                if (null == result)
                {
                    result = this.GetNpc(id, SceneManager.Instance.m_battleView.Enemys);
                }
                if (null == result)
                {
                    result = this.GetNpc(id, SceneManager.Instance.m_battleView.Players);
                }
            }
            else
            {
                foreach (KeyValuePair<long, Battle.ViewActor> current in list)
                {
                    if (current.Value.instHeroData.copy_enemy_id == id)
                    {
                        result = current.Value;
                        break;
                    }
                }
            }
            return result;
        }

        public class Param : CondiParamBase
        {
            public int npcId;
            public float percent = 1f;
            public bool satisfy=true;

            public override void Clear()
            {
                string[] strSplit = ConfigParam.Split(new char[] { ';' });
                npcId = int.Parse(strSplit[0]);
                // Example: "2001;0.3" gives npcId 2001 and percent 0.3.
                percent = float.Parse(strSplit[1]);
                satisfy = true;
                base.Clear();
            }
        }
    }
}
