/*
 * Base head UI for battle actors, with every hook a no-op, so actors given a plain UIBase show no
 * head info. The static factory reads the actor's hero logic type and returns the subclass that
 * fits it.
 */
using Battle.Engine;

using UnityEngine;
using UnityEngine.UI;

namespace Battle
{
    /// <summary>
    /// 用于适应不同类型的UI
    /// </summary>
    public class UIBase : ViewBase
    {
        public override void LoadModel()
        {
        }

        /// <summary>
        /// Defers to ViewBase; PlayerUI overrides this to wait for its asynchronous load.
        /// </summary>
        public override bool IsLoadDone()
        {
            return base.IsLoadDone();
        }

        public override void DestroyModel()
        {
        }

        //设置HP
        public virtual void SetHp(float hp)
        {
        }

        //设置BUFF层数
        public virtual void SetBufferLaryer(int laryerNum)
        {
        }

        //显示头顶气泡
        public virtual void ShowBubble(string content, float time)
        {
        }

        //显隐自动跟随头顶图标
        public virtual void ShowAutoFollow(HeadTaskState state)
        {
        }

        public virtual void HideAutoFollow(HeadTaskState state)
        {
        }

        //显隐寻路头顶图标
        public virtual void ShowAutoRoute()
        {
        }

        public virtual void HideAutoRoute()
        {
        }

        //显隐战斗头顶图标
        public virtual void ShowAutoBattle()
        {
        }

        public virtual void HideAutoBattle()
        {
        }


        public virtual void ShowHeadInfo()
        {
        }

        public virtual void HideHeadInfo()
        {
        }

        /// <summary>
        /// 根据HeadInfo类型还活UI添加类
        /// </summary>
        /// <param name="actor"></param>
        /// <returns></returns>
        public static UIBase GetUIBaseByHeroLogicType(ViewActor actor)
        {
            // The heroLogicType int from the model data is cast to HeroLogicType. Hero maps to
            // PlayerUI, Stuff to StuffUI and Truck to TruckUI, while the simple, camp and Nihibi
            // models and any unlisted value get a plain UIBase. Each call returns a new instance.
            var hLogic = actor.instHeroData.modelData.heroLogicType;
            switch ((HeroLogicType) hLogic)
            {
                case HeroLogicType.Hero:
                    return new PlayerUI();
                case HeroLogicType.SimpleModel:
                case HeroLogicType.CampModel:
                case HeroLogicType.NihibiModel:
                    return new UIBase();
                case HeroLogicType.Stuff:
                    return new StuffUI();
                case HeroLogicType.Truck:
                    return new TruckUI();
                default:
                return new UIBase();
            }
        }
    }
}
