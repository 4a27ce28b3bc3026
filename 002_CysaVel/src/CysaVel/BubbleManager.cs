/*
 * Shows speech bubbles over enemies when the battle logic orders a wave of enemies to be born.
 * Instance creates the singleton and registers OnEnemyBornEvent for
 * Battle_LogicToScene_OrderEnemyBornBattle; Release unregisters it and drops the instance. For
 * each copy-enemy entry of the current copy scene and wave, the handler looks up a CopyEnemy
 * bubble trigger. When one is found, it shows the trigger's content over every enemy view actor
 * with that copy enemy id.
 */
#region
using System.Collections.Generic;
using UnityEngine;

#endregion



namespace CysaVel
{
    public class BubbleManager
    {
        /// <summary>
        /// These numbers are passed as the trigger-type argument of GetModelByParam.
        /// </summary>
        public enum BubbleTriggerType
        {
            CopyEnemy = 1,
            Npc = 2,
        }

        private static BubbleManager s_instance;

        public static BubbleManager Instance
        {
            get 
            {
                if (s_instance == null)
                {
                    s_instance = new BubbleManager();
                    s_instance.Init();
                }
                return s_instance; 
            }
        }

        /// <summary>
        /// Unregisters before clearing, so a later Instance call registers the handler again
        /// exactly once.
        /// </summary>
        public static void Release()
        {
            if(s_instance != null)
            {
                s_instance.Destory();
            }
            s_instance = null;
        }

        private void Destory()
        {
            UnRegisterEvent();
        }

        public void Init()
        {
            RegisterEvent();
        }

        public void RegisterEvent()
        {
            SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_OrderEnemyBornBattle, OnEnemyBornEvent);
        }

        public void UnRegisterEvent()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_OrderEnemyBornBattle, OnEnemyBornEvent);
        }

        private void OnEnemyEnterBattleEvent(SceneEvent evt)
        {

        }

        private void OnEnemyBornEvent(SceneEvent evt)
        {
            SceneEvent_Battle_LogicToScene_OrderEnemyEnterBattle eEvt = evt as SceneEvent_Battle_LogicToScene_OrderEnemyEnterBattle;
            // The event's order field selects which wave's enemy list is looked up for the current
            // fight copy.
            int battleOrder = eEvt.order;
            int copySceneId = FubenManager.Instance.CurFightCopyId;
            List<DictCopyEnemyManager.Model> enemyIdsmodel = DictCopyEnemyManager.Instance.GetList_order_enemy(copySceneId, battleOrder);
            foreach (DictCopyEnemyManager.Model models in enemyIdsmodel)
            {
                //根据关卡加轮次的怪物组找气泡表
                DictBubbleTrigger.Model bubbleTriggermodel = DictDataManager.Instance.dictBubbleTrigger.GetModelByParam((int)BubbleTriggerType.CopyEnemy, models.id, 1);
                // Enemy entries without a bubble trigger are skipped.
                if (bubbleTriggermodel == null)
                {
                    continue;
                }
                // Scans every enemy view actor, so each spawned instance of a matching enemy shows
                // the bubble, passing 5f as the second argument.
                foreach(Battle.ViewActor viewActor in SceneManager.Instance.m_battleView.Enemys.Values)
                {
                    if(viewActor.instHeroData.copy_enemy_id == models.id)
                    {
                        viewActor.ShowBubble(bubbleTriggermodel.content, 5f);
                    }                    
                }     
            }
        }
    }
}
