/*
 * A drag-and-drop hero icon for lineup cells. It shows a hero's portrait at 0.8 scale with its
 * base fight power, and two icons can swap heroes when both positions allow it. Init with slot
 * info binds the icon to a lineup slot, while Init(Hero), Refresh and UpdateData only change the
 * displayed hero. A drop onto another icon exchanges the two hero ids, and each icon keeps its own
 * slot info, so HeroPosType stays with the slot. Any other drop snaps the icon back through
 * SetToOrignalPos.
 */
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class UIZhengBaHeroIcon : UIDragDropItem
    {
        Hero m_hero = null;
        public UILabel m_fightPowerLb;
        public UIWidget m_heroWg;
        public UIButton m_button;
        ChampionsZhenRongHeroInfo m_chapionHero;
        bool m_isNeedGrayCanNotChange;

        /// <summary>
        /// Depth given to the dragged portrait so it draws above other widgets; lowered again on
        /// release.
        /// </summary>
        private const int HightDepth = 100;
        private int oldDepth;
        private Vector3 m_orignalPos = Vector3.zero;

        HeroIcon m_icon;
        public int HeroId
        {
            get
            {
                if (m_hero != null)
                {
                    return m_hero.Id;
                }
                // Returns 0 when no hero is bound, as in an empty slot.
                return 0;
            }
        }
        public int HeroPosType
        {
            get
            {
                if (m_chapionHero != null)
                {
                    return m_chapionHero.ChampionHeroPos;
                }
                // Returns -1 when the icon was set up only through Init(Hero).
                return -1;
            }
        }

        public void Init(ChampionsZhenRongHeroInfo championHero, bool isNeedGrayCanNotChange = false)
        {
            m_chapionHero = championHero;
            m_hero = m_chapionHero.PosHero;
            m_isNeedGrayCanNotChange = isNeedGrayCanNotChange;
            InitHeroInfo();
            GrayCanNotChange(m_isNeedGrayCanNotChange);
            // Captured after the icon is built; this is the spot SetToOrignalPos returns to.
            m_orignalPos = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, this.transform.localPosition.z);
        }

        /// <summary>
        /// Leaves m_chapionHero unchanged, so an icon set up only this way cannot be dragged and
        /// reports position -1.
        /// </summary>
        public void Init(Hero hero)
        {
            m_hero = hero;
            InitHeroInfo();
        }

        public void SetToOrignalPos()
        {
            transform.localPosition = m_orignalPos;
            // Also puts the fight power label back at local (0, -59, 0). A parent UIGrid, if there
            // is one, then re-lays its children.
            m_fightPowerLb.gameObject.transform.localPosition = new Vector3(0, -59, 0);
            UIGrid grid = GetComponentInParent<UIGrid>();
            if(grid != null)
            {
                grid.Reposition();
            }
        }

        void InitHeroInfo()
        {
            UITools.CleanParentChlid(m_heroWg.gameObject);
            if (m_hero != null)
            {
                // The text is the localized fightPower word in NGUI colour markup, followed by
                // FightPower.BaseValue.
                m_fightPowerLb.text = "[FFBA51]"+ LanguageManager.Instance.GetText("zhengbaTeam", "fightPower") + "[-]";
                HeroIcon heroicon = null;

                heroicon = IconFact.CreateHeroIcon(m_hero);
                m_icon = heroicon;
                UITools.AddChildAutoDepth(heroicon.gameObject, m_heroWg);
                heroicon.SetIconScale(0.8f, 0.8f, 0.8f);
                m_fightPowerLb.text = m_fightPowerLb.text + m_hero.FightPower.BaseValue;
            }
            else
            {
                m_fightPowerLb.text = string.Empty;
            }
        }

        void UpdateCurInfo()
        {
            InitHeroInfo();
        }

        public void Refresh(Hero h)
        {
            m_hero = h;
            Init(m_hero);
        }

        public void UpdateData(int heroId)
        {
            Hero curhero = HeroManager.Instance.GetHero(heroId);
            Refresh(curhero);
        }

        public void GrayCanNotChange(bool IsGray)
        {
            // This method can only gray the icon; nothing here restores colour when the flag is
            // false.
            if(m_chapionHero != null && m_chapionHero.HeroIsCanChangePos == false)
            {
                if(IsGray)
                {
                    if(m_icon != null)
                        m_icon.SetGray();
                }
            }
        }

        public bool IsCanChange()
        {
            ChampionsZhenRongInfo info = ChampionsManager.Instance.ChampionsZhenRongInfo;
            long uActiveTime = info.NoChangeTime;
            bool hasted = uActiveTime < ServerTimerTool.ServerUtcNow;
            // Dragging requires slot info whose HeroIsCanChangePos is true.
            return m_chapionHero != null && m_chapionHero.HeroIsCanChangePos;
        }

        public void OnClickHeroWgToOpenChange()
        {
            if (ChampionsManager.Instance.ChampionsZhenRongInfo.BattleStage == 0)
            {
                UIZhengbaTeamPage.OpenBuZhengPage();
            }
        }


        protected override void OnDrag(Vector2 delta)
        {
            if (IsCanChange())
            {
                base.OnDrag(delta);
            }
        }

        protected override void OnDragDropStart()
        {
            if (IsCanChange())
            {
                // Hides the fight power label and raises the depth while dragging. isUpDepth
                // records the raise so the release lowers it only once.
                base.OnDragDropStart();
                oldDepth = m_heroWg.depth;
                m_fightPowerLb.gameObject.SetActive(false);
                isUpDepth = true;
                UITools.SetDepth(m_heroWg.gameObject, HightDepth);
            }
        }

        private bool isUpDepth = false;

        protected override void OnDragDropRelease(GameObject surface)
        {
            if (!IsCanChange())
            {
                return;
            }
            base.OnDragDropRelease(surface);
            if (isUpDepth)
            {
                UITools.SetDepthLow(m_heroWg.gameObject, HightDepth);
                isUpDepth = false;
            }

            m_fightPowerLb.gameObject.SetActive(true);
            if (surface == null)
            {
                SetToOrignalPos();
                return;
            }
            // A drop counts as a swap only if the surface object itself carries a
            // UIZhengBaHeroIcon that also allows change.
            if (surface.GetComponent<UIZhengBaHeroIcon>() != null)
            {
                UIZhengBaHeroIcon tempDes = surface.GetComponent<UIZhengBaHeroIcon>();
                if (tempDes.IsCanChange())
                {
                    // Both ids are read before either UpdateData call, because each call replaces
                    // m_hero. Both icons then return to their saved spots.
                    int surHeroId = tempDes.HeroId;
                    int selfHeroId = m_hero.Id;
                    UpdateData(surHeroId);
                    tempDes.UpdateData(selfHeroId);
                    SetToOrignalPos();
                    tempDes.SetToOrignalPos();
                }
                else
                {
                    SetToOrignalPos();
                }
            }
            else
            {
                SetToOrignalPos();
            }
        }
    }
}
