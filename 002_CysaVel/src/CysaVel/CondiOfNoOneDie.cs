/*
 * Win condition that stays met while no actor of object type PLAYER has died. Start resets the
 * death count and subscribes to hero deaths, End unsubscribes, and GetCondiOut reports satisfied
 * only for a count of zero.
 */
using Battle;
using System.Collections.Generic;

namespace CysaVel
{
    public class CondiOfNoOneDie : CondiBase
    {
        public new const DictCopyTargetEnum TYPE = DictCopyTargetEnum.NoOneDie;
        public CondiOfNoOneDie() : base(DictCopyTargetEnum.NoOneDie, new Param())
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

        public override CondiOut GetCondiOut()
        {
            CondiOut condiOut = base.GetCondiOut();
            condiOut.satisfy = (param as Param).dieMemberNum <= 0;
            condiOut.desc = GetTxtColor(condiOut.satisfy) + GetDesc();
            return condiOut;
        }

        void OnActorDead(List<long> heroDeadGUIDS)
        {
            if (heroDeadGUIDS.Count <= 0)
                return;
            for (int i = 0; i < heroDeadGUIDS.Count; i++)
            {
                Battle.ViewActor sceneObjCtrl = SceneManager.Instance.m_battleView.GetSceneObjCtrl(heroDeadGUIDS[i]);
                // Each player death increments the count and sends a change event with Idx. A
                // second death therefore notifies again even though the result is already unmet.
                if(sceneObjCtrl.instHeroData.objType == Battle.Engine.ObjType.PLAYER)
                {
                    (param as Param).dieMemberNum++;
                    {
                        SEvt_LS_WinCodiStatChanged evt = new SEvt_LS_WinCodiStatChanged();
                        evt.idx = Idx;
                        SceneEventManager.SendEvent(evt);
                    }
                }
            }

        }

        public class Param : CondiParamBase
        {
            public int dieMemberNum;
            public bool satisfy = true;

            public override void Clear()
            {
                this.dieMemberNum = 0;
                // No config value is parsed, so any ConfigParam is ignored.
                this.satisfy = true;
                base.Clear();
            }
        }

    }
}
