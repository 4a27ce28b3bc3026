/*
 * Drives a boss health bar in a dungeon battle. It follows one boss actor, mirrors that actor's hp
 * into a slider and an "hp/max" label, and hides the bar while no boss is followed. Open
 * subscribes to boss-appear and skill-export scene events, and Close unsubscribes them. A boss
 * appearing resets the target to the first boss in the battle view's current order. Each skill
 * export retargets the bar to whichever boss took hp changes. Clear detaches the onHpChanged
 * handler before any retarget, so only one subscription is held at a time.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Battle;
using LitJson;
namespace CysaVel
{
    public class BossBloodBarCtrl : UIBaseCtrl
    {
        private int                                     BossCount;
        public UII_BossBloodBar                         uiiComp;
        private Battle.ViewActor                        target;
        /// <summary>
        /// Boss list from GetBossInCurrOrder. It is refetched in Open and on every skill export,
        /// and BossCount mirrors its Count.
        /// </summary>
        private List<Battle.ViewActor>                  fubenAllBoss = new List<Battle.ViewActor>();

        public BossBloodBarCtrl(GameObject aRootGo) : base(aRootGo)
        {

        }

        public override void Open()
        {
            base.Open();
            fubenAllBoss = SceneManager.Instance.m_battleView.GetBossInCurrOrder();
            BossCount = fubenAllBoss.Count;
            uiiComp = rootGo.GetComponentInChildren<UII_BossBloodBar>();
            uiiComp.Open();
            uiiComp.isFuBenBoss = true;
            SceneEventManager.Register(SceneEvent.Type.SEvt_L2S_PveBossAppear, OnBossAppear);
            SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_SkillExport, OnBossHpCallBack);
            // Clear runs before Refresh so that a target left over from an earlier opening is
            // detached and Refresh picks again.
            Clear();
            Refresh();
        }
        public override void Close()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_L2S_PveBossAppear, OnBossAppear);
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_SkillExport, OnBossHpCallBack);
            Clear();
            base.Close();
        }
        public override void Refresh()
        {
            base.Refresh();
            // Only an empty target is replaced, so repeated Refresh calls keep following the same
            // boss.
            if (null == target)
            {
                if (BossCount > 0)
                {
                    target = fubenAllBoss[0];
                    target.onHpChanged += OnHpChanged;
                }

                if (null != target)
                {
                    uiiComp.SetBossBarShow(false);
                    OnHpChanged();
                }
            }
            uiiComp.gameObject.SetActive(null!=target);
        }

        public void OnBossHpCallBack(SceneEvent evt)
        {
            fubenAllBoss = SceneManager.Instance.m_battleView.GetBossInCurrOrder();
            BossCount = fubenAllBoss.Count;
            if (BossCount > 0)
            {
                SceneEvent_Battle_LogicToScene_SkillExport skillExport = evt as SceneEvent_Battle_LogicToScene_SkillExport;
                List<BattleOneCastEventData> cast = skillExport.battleOneCastDatas;
                // A skill export without cast data falls back to the first boss and returns before
                // redrawing or toggling the bar.
                if (null == cast)
                {
                    Clear();
                    target = fubenAllBoss[0];
                    target.onHpChanged += OnHpChanged;
                    return;
                }
                // Every boss is checked against every hp entry of every cast, and each match
                // retargets, so the last match in loop order wins. For example, with bosses A then
                // B both hit, B becomes the target.
                foreach (Battle.ViewActor one in fubenAllBoss)
                {
                    foreach (BattleOneCastEventData oneCast in cast)
                    {

                        foreach (var hp in oneCast.Exports.hps)
                        {
                            if (one.instHeroData.guid == hp.targetHeroGUID)
                            {
                                // Detaching first keeps the handler from being added twice when
                                // the same boss matches more than once.
                                Clear();
                                target = one;
                                target.onHpChanged += OnHpChanged;
                                uiiComp.SetBossBarShow(false);
                                if (null != target)
                                {
                                    OnHpChanged();
                                }
                                
                            }
                        }

                    }
                }
                if (null != target)
                {
                    OnHpChanged();
                }
                // With BossCount zero this method changes nothing and keeps the previous target
                // and visibility.
                uiiComp.gameObject.SetActive(null != target);
            }
        }
        private void OnBossAppear(SceneEvent aEvt)
        {
            Clear();
            Refresh();
        }

        private void OnHpChanged()
        {
            // Example: hp 2500.7 and max 10000 give a slider value of 0.25007 and the label
            // "2500/10000", because both parts of the text are cast to int.
            uiiComp.bloodSlider.value = (float)(target.instHeroData.heroAttribtueManager.hp / target.instHeroData.heroAttribtueManager.maxHp.value);
            uiiComp.bloodTxt.text = ((int)target.instHeroData.heroAttribtueManager.hp).ToString() + "/" + ((int)target.instHeroData.heroAttribtueManager.maxHp.value).ToString();
        }

        private void Clear()
        {
            if (null != target)
            {
                target.onHpChanged -= OnHpChanged;
                target = null;
            }
        }
    }
}
