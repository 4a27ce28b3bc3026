/*
 * Win condition that tracks deaths of the enemies that the current dungeon's enemy table marks
 * must_dead. Start counts them from curCopyData, so curCopyData must be set first. It also
 * subscribes to the battle view's death and all-monsters-dead callbacks, and End removes both.
 * Satisfaction is read live as the dead count reaching the total, and the description appends
 * "dead/total".
 */
using Battle;
using System.Collections.Generic;

namespace CysaVel
{
    public class CondiOfKillAllEnemy : CondiBase
    {
        public new const DictCopyTargetEnum TYPE = DictCopyTargetEnum.KillAllEnemy;
        /// <summary>
        /// Filled by GetTotalEnemy and searched by hero id on every death.
        /// </summary>
        private List<DictCopyEnemyManager.Model> mustDieModels = new List<DictCopyEnemyManager.Model>();

        public CondiOfKillAllEnemy() : base(DictCopyTargetEnum.KillAllEnemy, new Param())
        {

        }

        public override void Start()
        {
            base.Start();
            // Clear zeroes the counters first, and the total is then recounted from the table.
            param.Clear();
            (param as Param).totalEnemy = GetTotalEnemy();
            SceneManager.Instance.m_battleView.onHeroDead += OnActorDead;
            SceneManager.Instance.m_battleView.onAllMonsterDead += AutoComplete;
        }

        public override void End()
        {
            SceneManager.Instance.m_battleView.onHeroDead -= OnActorDead;
            SceneManager.Instance.m_battleView.onAllMonsterDead -= AutoComplete;
            base.End();
        }

        /// <summary>
        /// When all monsters die, the dead count jumps to the total and completes the condition
        /// even if some deaths were never matched. No change event is sent here.
        /// </summary>
        void AutoComplete()
        {
            (param as Param).curDieEnemy = (param as Param).totalEnemy;
            (param as Param).satisfy = true;
        }

        public override CondiOut GetCondiOut()
        {
            CondiOut condiOut = base.GetCondiOut();
            // With no must_dead entries the total is 0, so the condition is met from the start.
            condiOut.satisfy = (param as Param).curDieEnemy >= (param as Param).totalEnemy;
            condiOut.desc = GetTxtColor(condiOut.satisfy) + GetDesc();
            condiOut.desc += LanguageManager.Instance.GetText_Symbol(":");
            condiOut.desc += (param as Param).curDieEnemy.ToString() + "/" + (param as Param).totalEnemy.ToString();
            return condiOut;
        }

        private int GetTotalEnemy()
        {
            int total = 0;
            mustDieModels.Clear();
            // Example: entries with must_dead 1, 0, 1 give a total of 2.
            List<DictCopyEnemyManager.Model> list = DictCopyEnemyManager.Instance.GetList_enemy(curCopyData.copyid);
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].must_dead == 1)
                {
                    mustDieModels.Add(list[i]);
                    total++;
                }
            }
            return total;
        }

        private bool IsMustDieEnemy(int heroId)
        {
            for (int i = 0; i < mustDieModels.Count; i++)
            {
                if (mustDieModels[i].heroid == heroId)
                {
                    return true;
                }
            }
            return false;
        }

        void OnActorDead(List<long> heroDeadGUIDS)
        {
            if (heroDeadGUIDS.Count <= 0)
                return;
            for (int i = 0; i < heroDeadGUIDS.Count; i++)
            {
                Battle.ViewActor sceneObjCtrl = SceneManager.Instance.m_battleView.GetSceneObjCtrl(heroDeadGUIDS[i]);
                // Matching is by hero id, not by instance, so every death of an actor sharing a
                // listed hero id counts. The >= test in GetCondiOut tolerates counts above the
                // total.
                if (IsMustDieEnemy(sceneObjCtrl.instHeroData.heroId))
                {
                    (param as Param).curDieEnemy++;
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
            public int totalEnemy;
            public int curDieEnemy;
            public bool satisfy;

            public override void Clear()
            {
                totalEnemy = 0;
                curDieEnemy = 0;
                satisfy = false;
                base.Clear();
            }
        }
    }
}
