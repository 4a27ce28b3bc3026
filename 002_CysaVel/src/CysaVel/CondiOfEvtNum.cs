/*
 * Win condition met after a configured number of team-exchange requests during the battle.
 * SetParam must run before Start and GetCondiOut, since it is the only place myParam is assigned.
 */
using UnityEngine;
using Battle;

namespace CysaVel
{
    public class CondiOfEvtNum : CondiBase
    {
        public new const DictCopyTargetEnum TYPE = DictCopyTargetEnum.EvtNum;
        private Param myParam;

        public CondiOfEvtNum() : base(DictCopyTargetEnum.EvtNum, new Param())
        {

        }

        public override CondiOut GetCondiOut()
        {
            CondiOut condiOut = base.GetCondiOut();
            condiOut.satisfy = myParam.satisfy;
            condiOut.desc = GetTxtColor(condiOut.satisfy) + GetDesc();
            return condiOut;
        }

        public override void Start()
        {
            base.Start();
            // Clear reparses the config, so each start begins at zero with the configured total.
            param.Clear();
            SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_ExchangeTeam, OnExchangeTeam);
        }

        public override void End()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_ExchangeTeam, OnExchangeTeam);
            base.End();
        }

        public override void SetParam(string confiParam)
        {
            base.SetParam(confiParam);
            this.myParam = this.param as Param;
        }

        public override string GetDesc()
        {
            DictCopyTarget.Model mdl = DictDataManager.Instance.dictCopyTarget.GetModel((int)DictCopyTargetEnum.EvtNum);
            // Fills the template with progress such as "2/3", while GetOverDesc always shows the
            // full total, e.g. "3/3".
            return string.Format(mdl.desc, myParam.curNum + "/" + myParam.totalNum);
        }

        public override string GetOverDesc()
        {
            DictCopyTarget.Model mdl = DictDataManager.Instance.dictCopyTarget.GetModel((int)DictCopyTargetEnum.EvtNum);
            return string.Format(mdl.desc, myParam.totalNum + "/" + myParam.totalNum);
        }

        void OnExchangeTeam(object msg)
        {
            SceneEvent_Battle_LogicToScene_ExchangeTeam evt = msg as SceneEvent_Battle_LogicToScene_ExchangeTeam;
            if (evt.exchangeType == Battle.Engine.ExchangeTeamType.Request)
            {
                // Counting stops at the total, so extra requests neither overshoot nor resend the
                // change event. Example: config "3" needs three requests, and the third sets
                // satisfy and notifies.
                if (myParam.curNum < myParam.totalNum)
                {
                    myParam.curNum += 1;
                    myParam.satisfy = myParam.curNum >= myParam.totalNum;
                    NotifyChange();
                }
            }
        }

        public class Param : CondiParamBase
        {
            public int totalNum;
            public int curNum;
            public bool satisfy;

            public override void Clear()
            {
                // The whole config string is the target count, and a non-integer string makes
                // int.Parse throw.
                this.totalNum = int.Parse(ConfigParam);
                this.curNum = 0;
                this.satisfy = false;
            }
        }

    }
}
