/*
 * Win condition met once a configured hero id has died a configured number of times. The config
 * string has the form "heroId;totalNum". Start reparses it and resets the count, then listens for
 * hero deaths until End. SetParam must run before Start, as it assigns myParam.
 */
using UnityEngine;
using System.Collections.Generic;
using Battle;

namespace CysaVel
{
    public class CondiOfNpcDie : CondiBase
    {
        public new const DictCopyTargetEnum TYPE = DictCopyTargetEnum.NpcDie;
        private Param myParam;

        public CondiOfNpcDie() : base(DictCopyTargetEnum.NpcDie, new Param())
        {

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
            DictCopyTarget.Model mdl = DictDataManager.Instance.dictCopyTarget.GetModel((int)DictCopyTargetEnum.NpcDie);
            DictHero.Model heroMdl = DictDataManager.Instance.dictHero.GetModel(myParam.heroId);
            string totalIndex = string.Empty;
            // The count is shown only when more than one death is needed. For a total of 1 the
            // placeholder receives an empty string.
            if (myParam.totalNum > 1)
            {
                totalIndex = myParam.totalNum.ToString();
            }
            else
            {
                totalIndex = string.Empty;
            }

            return string.Format(mdl.desc, heroMdl.name, totalIndex);
        }

        public override string GetOverDesc()
        {
            DictCopyTarget.Model mdl = DictDataManager.Instance.dictCopyTarget.GetModel((int)DictCopyTargetEnum.NpcDie);
            DictHero.Model heroMdl = DictDataManager.Instance.dictHero.GetModel(myParam.heroId);
            // Shows the finished state, e.g. "3/3" for a total of 3.
            return string.Format(mdl.desc, heroMdl.name, myParam.totalNum + "/" + myParam.totalNum);
        }

        void OnActorDead(List<long> heroDeadGUIDS)
        {
            if (heroDeadGUIDS.Count <= 0)
                return;
            for (int i = 0; i < heroDeadGUIDS.Count; i++)
            {
                Battle.ViewActor sceneObjCtrl = SceneManager.Instance.m_battleView.GetSceneObjCtrl(heroDeadGUIDS[i]);
                if (sceneObjCtrl.instHeroData.heroId == myParam.heroId)
                {
                    myParam.dieNum++;
                    // Once reached, satisfy stays true, and every matching death still sends a
                    // change event.
                    if (myParam.dieNum >= myParam.totalNum)
                    {
                        myParam.satisfy = true;
                    }
                    NotifyChange();
                }
            }
        }

        public class Param : CondiParamBase
        {
            public int heroId;
            public int totalNum;
            public int dieNum;
            public bool satisfy;

            public override void Clear()
            {
                // Example: "1001;3" gives heroId 1001 and totalNum 3. A string without ';' makes
                // strsplit[1] throw.
                string[] strsplit = ConfigParam.Split(new char[] { ';' });
                this.heroId = int.Parse(strsplit[0]);
                this.totalNum = int.Parse(strsplit[1]);
                dieNum = 0;
                satisfy = false;
            }
        }

    }
}
