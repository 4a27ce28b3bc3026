/*
 * Base for enemy spawn styles: each instance is bound to one AIBronState through Init and may
 * override hooks that load spawn data, park the unit before it appears, play its spawn animation
 * and move it while spawning. The base versions of all four hooks do nothing.
 */
using UnityEngine;


namespace Battle
{
    //生怪方式抽象类*
    public class BronBase
    {
        public AIBronState aiBronState;

        public BronBase()
        {

        }

        public virtual void Init(AIBronState bronState)
        {
            aiBronState = bronState;
        }

        //根据生怪方式不同，加载怪物数据*
        public virtual void SetEnmeyBronDataByType()
        {

        }

        //设置单位生成前的待命位置*
        public virtual void SetWaitPos()
        {

        }


        //播放生怪动画*
        public virtual void PlayEnmeyBronAniByType()
        {

        }


        //更新怪物生成的位置*
        public virtual void UpdateBronPosByType()
        {

        }


        //创建生怪类型*
        public static BronBase GetBronBaseByType(AIBronState bronState)
        {
            BronBase bronBase = null;

            // Each spawn type maps to one subclass, e.g. CURVE_BRON yields a CurveBron; any other
            // type gets a plain BronBase with no-op hooks, so callers never receive null.
            switch (bronState.m_EnemyBronType)
            {
                //boss*
                case enemyBronType.BOSS_BRON:
                    bronBase = new BossBron();
                    bronBase.Init(bronState);
                    break;
                //曲线生怪*
                case enemyBronType.CURVE_BRON:
                    bronBase = new CurveBron();
                    bronBase.Init(bronState);
                    break;

                //动画生怪*
                case enemyBronType.ANIMATION_BRON:
                    bronBase = new AniBron();
                    bronBase.Init(bronState);
                    break;

                default:
                    bronBase = new BronBase();
                    bronBase.Init(bronState);
                    break;

            }

            return bronBase;
        }
    }
}
