/*
 * Runs the health bar shown above a ViewActor. Init picks the coloured fill, orders rendering as
 * background, fill, thumb, switches to the boss layout when the actor's scene enemy type is
 * SceneBoss, then sizes the fill to the HP ratio. SetHpValue redraws the fill, shows the bar and
 * restarts a timer whose OnShowEnd callback hides it again. The fields sprite, isBoss and timerId
 * carry this state between calls, and OnDestroy removes any pending timer.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel;

namespace Battle
{
    /// <summary>
    /// 头上的血条
    /// </summary>
    public class BloodBar3D : MonoBehaviour
    {
        /// <summary>
        /// Hide delay passed to CreateAndStart, restarted after each HP change.
        /// </summary>
        const int TIME_OUT = 3000;

        public UISprite3D redSpr;
        public UISprite3D greenSpr;
        public UISprite3D blueSpr;
        public UISprite3D bosstitle;
        public UISprite3D bg;
        public UISprite3D thumbSpr;

        /// <summary>
        /// Fill chosen by SetSpriteByActorType; SetPercent scales only this sprite.
        /// </summary>
        UISprite3D sprite;

        ViewActor viewActor;

        int timerId;

        /// <summary>
        /// Thumb base positions for the normal and boss layouts; SetPercent offsets left from
        /// these, so they must hold the thumb's spot at full HP.
        /// </summary>
        public Vector3 oldThumbSprVec;
        public Vector3 oldbosstumb;

        /// <summary>
        /// Set only by SetBossBloodShow; chooses the half-width and thumb base in SetPercent.
        /// </summary>
        bool isBoss;

        public void Init(ViewActor actor)
        {
            this.viewActor = actor;
            isBoss = false;
            // Must run before the sortingOrder lines because it assigns sprite, and
            // SetBossBloodShow must precede SetPercent because isBoss picks the widths.
            this.SetSpriteByActorType(this.viewActor);
            bg.GetComponent<Renderer>().sortingOrder = 1;
            sprite.GetComponent<Renderer>().sortingOrder = 2;
            thumbSpr.GetComponent<Renderer>().sortingOrder = 3;

            SetBossBloodShow(actor);
            this.SetPercent(this.viewActor);
        }

        void InitBase()
        {
            // Normal layout: the fill width 78 pairs with the 0.78 factor in SetPercent, as 108
            // pairs with 1.08 for bosses.
            bg.spriteName = "pu_img_minixuetiaodi_1";
            redSpr.size = new Vector2(78, redSpr.size.y);

            bosstitle.gameObject.SetActive(false);
            bg.MakePixelPerfect();
        }

        void SetBossBloodShow(ViewActor actor)
        {
            // A null actor or non-boss enemy data falls back to the normal layout.
            if (actor != null)
            {
                DictSceneEnemy.Model sceneEnemyMode = actor.instHeroData.sceneEnemyData;
                if (sceneEnemyMode != null && sceneEnemyMode.enemyType == (int)SceneEnmeySubType.SceneBoss)
                {
                    isBoss = true;
                    bg.spriteName = "xuecao_img_02";
                    redSpr.size = new Vector2(108, redSpr.size.y);
                   

                    bosstitle.GetComponent<Renderer>().sortingOrder = 3;

                    bosstitle.gameObject.SetActive(true);
                    bg.MakePixelPerfect();
                }
                else
                {
                    InitBase();
                }
            }
            else
            {
                InitBase();
            }
        }

        /// <summary>
        /// 根据actor的类型显示对应的血条颜色
        /// </summary>
        private void SetSpriteByActorType(ViewActor actor)
        {
            // Colour comes from the battle type's interface; any value outside the three cases
            // falls back to red.
            BloodColor type = SceneManager.Instance.m_battleView.viewBattleTypeInterface.GetBloodColor(actor);

            // All three fills are hidden first so only the chosen one stays visible.
            redSpr.gameObject.SetActive(false);
            greenSpr.gameObject.SetActive(false);
            blueSpr.gameObject.SetActive(false);
            switch (type)
            {
                case BloodColor.RED:
                    this.sprite = this.redSpr;
                    this.redSpr.gameObject.SetActive(true);
                    break;
                case BloodColor.GREEN:
                    this.sprite = this.greenSpr;
                    this.greenSpr.gameObject.SetActive(true);
                    break;
                case BloodColor.BLUE:
                    this.sprite = this.blueSpr;
                    this.blueSpr.gameObject.SetActive(true);
                    break;
                default:
                    this.sprite = this.redSpr;
                    this.redSpr.gameObject.SetActive(true);
                    break;
            }
        }

        /// <summary>
        /// The hp argument is not read; the current value is taken from the actor again.
        /// </summary>
        public void SetHpValue(double hp)
        {
            this.SetPercent(this.viewActor);
            //重置定时器
            if (timerId >= 0)
            {
                TimerFactory.GetInstance().Remove(timerId);
                timerId = -1;
            }
            timerId = TimerFactory.GetInstance().CreateAndStart(TIME_OUT, OnShowEnd, false, false, true);
            this.gameObject.SetActive(true);
        }

        void OnDestroy()
        {
            if (timerId >= 0)
            {
                TimerFactory.GetInstance().Remove(timerId);
                timerId = -1;
            }
        }

        void OnShowEnd(string a)
        {
            // Clearing the id stops OnDestroy or SetHpValue from removing a timer that already
            // fired.
            timerId = -1;
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// 设置HP的百分比
        /// </summary>
        private void SetPercent(ViewActor actor)
        {
            // Example: hp 300 of max 1200 gives 0.25, fill scale x 0.25, and a normal thumb moved
            // (1 - 0.25) * 0.78 = 0.585 left of oldThumbSprVec.
            float persent = 0f;
            double currentHp = 0;
            double maxHp = 0;
            currentHp = actor.instHeroData.heroAttribtueManager.hp;
            // Champions battles take max HP from championsServerMaxHp instead of the attribute
            // manager.
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.Champions)
            {
                maxHp = actor.instHeroData.championsServerMaxHp;
            }
            else
            {
                maxHp = actor.instHeroData.heroAttribtueManager.maxHp.value;
            }
            if (currentHp < 0)
            {
                currentHp = 0;
            }
            if (maxHp < 0)
            {
                maxHp = 0;
            }
            // Zero max HP shows a full bar instead of dividing by zero.
            if (maxHp != 0)
            {
                persent = (float)(currentHp / maxHp);
            }
            else
            {
                persent = 1;
            }
            // HP above max is clamped so the fill never exceeds full width.
            if (persent > 1)
            {
                persent = 1;
            }

            float widthHalf = isBoss ? 1.08f : 0.78f;
            Vector3 thuumbVec =isBoss? this.oldbosstumb:this.oldThumbSprVec;
                

            this.sprite.transform.localScale = new Vector3(persent,1,1);
            this.thumbSpr.transform.localPosition = thuumbVec - new Vector3((1f - sprite.transform.localScale.x) * widthHalf,0,0);
        }
    }
   
}
