/*
 * Runs a story action chosen by sub_type: a speech bubble over actors, an animation story shown
 * once, a simple dialog, or, for any other value, a normal episode. Every branch returns true
 * right after starting its effect.
 */
namespace Battle.Engine {
    using UnityEngine;
    using System.Collections.Generic;
    using CysaVel;

    public class EngineExeCopyStory : EngineExeAction {
        protected override bool OnActionStart(BaseTrigger trigger) {
            switch (sub_type) {
                case "bubble": {
                        //气泡对话
                        return ActionSubTypeBubble();
                    }
                case "animation": {
                        //动画对话
                        return ActionSubTypeAnimation();

                    }
                case "simple_dialog": {     //检验主线剧情对话功能
                        return ActionSubTypeSimpleDialog();
                    }
                // Any sub_type not listed above, including an empty one, plays the dialogId as a
                // normal episode.
                default: {
                    return ActionSubType0();

                    }
            }
        }

        public bool ActionSubType0() {
            //剧情类型
            //父：dialogId:剧情ID(最底层StepId)
            int dialogId = int.Parse(vals["dialogId"]);
            DialogManager.Instance.PlayEpisode(dialogId, EpisodeType.NORMAL);
            return true;
        }

        //对话气泡
        public bool ActionSubTypeBubble() {
            int dialogId = int.Parse(vals["dialogId"]);
            string content = string.Empty;
            // Only the first step's content of the episode is shown. If the episode has no steps,
            // the bubble text is empty.
            List<DictEpisodeStep.Model> contentList = DictDataManager.Instance.dictEpisodeStep.GetStepsInEpisode(dialogId);
            if (contentList.Count > 0) {
                content = contentList[0].content;
            }
            //roleType == 0, CopyEnemyId
            int roleType = int.Parse(vals["roleId"]);
            // GetViewActor throws for an unknown CopyEnemyId, so a bad roleId stops the action
            // here.
            List<ViewActor> va = GetViewActor(roleType);
            foreach (var item in va) {
                item.ShowBubble(content, 5);
            }
            return true;
        }

        //动画对话
        public bool ActionSubTypeAnimation() {
            string animName = vals["animName"];
            // This reads the "CopyStory_" plus animName key, with a default of 0. Any nonzero
            // value is treated as already played: instead of starting the story again, the action
            // sends Event_CopyAnimEnd so listeners proceed as if the story had ended.
            int oldStory = PlayerPrefs.GetInt("CopyStory_" + animName, 0);
            //animName对应的story从未播放过
            if (oldStory == 0) {
                StoryMgrFact.Inst().Start(animName);
            } else {//animName对应的story以前播放过
                SceneEvent ev = new Event_CopyAnimEnd();
                SceneEventManager.SendEvent(ev);
            }
            return true;
        }

        //简易大字对白
        public bool ActionSubTypeSimpleDialog() {
            int dialogId = int.Parse(vals["dialogId"]);
            SimpleDialogMgr.Inst.PlayDialog(dialogId, true);
            return true;
        }
    }
}
