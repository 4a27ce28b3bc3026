/*
 * Shows one hero placed in a battle-team slot as a draggable icon, and turns NGUI press, drag,
 * drop and click events into edits of the team held by the "Fuben/UIBattleShowHero" page. Init
 * stores the slot id and hero id, which every later handler reads, so it must run before any drag
 * or click. Dropping outside a recognised target or clicking removes the placement. Dropping on a
 * numbered slot or on another hero cell asks the page to swap places. On Battle and MMOLeader
 * pages, a hero that MMOTeamDieManager reports dead cannot be moved, and touching it can open a
 * revival prompt.
 */
namespace CysaVel.UI
{
    using UnityEngine;
    using System;

    public class UIBattleDragHeroCell : UIDragDropItem
    {
        public UILabel m_CellName;

        public UIWidget m_HeroWg;

        /// <summary>
        /// Slot index of this cell; checked against the captain indices and passed to the page as
        /// the source slot for swaps and removals.
        /// </summary>
        private int m_PlaceID;

        private int m_HeroId;

        public UISprite m_Captain;

        /// <summary>
        /// Marker shown only for a dead hero on Battle or MMOLeader pages.
        /// </summary>
        public UISprite m_isdie;

        public void Init(int placeID, int heroid)
        {
            this.m_PlaceID = placeID;
            this.m_HeroId = heroid;
            // The name label gets the hero's model name but stays hidden.
            this.m_CellName.gameObject.SetActive(false);
            this.m_CellName.text = HeroManager.Instance.GetHero(this.m_HeroId).Model.name.ToString();
            this.m_Captain.gameObject.SetActive(false);
            // The captain marker shows for both the captain and vice-captain slots, but the _HG
            // language version hides it again whatever the slot.
            if ((placeID == TeamInfo.CaptainIndex) || (placeID == TeamInfo.ViceCaptainIndex))
            {
                this.m_Captain.gameObject.SetActive(true);
            }

            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))
            {
                this.m_Captain.gameObject.SetActive(false);
            }

            this.SetPlaceHero(this.m_HeroId);
        }

        private void SetPlaceHero(int heroId)
        {
            // Old icon children are cleared first so a second Init does not stack icons; a heroId
            // of zero or below leaves the slot empty.
            UITools.CleanParentChlid(this.m_HeroWg.gameObject);
            if (heroId <= 0)
            {
                return;
            }
            var heroIcon = IconFact.CreateHeroIcon(HeroManager.Instance.GetHero(heroId));
            // The icon's collider is disabled so input falls to this draggable cell rather than to
            // the icon.
            heroIcon.EnableCollider = false;
            heroIcon.ShowInnerStar = true;
            UITools.AddChildAutoDepth(heroIcon.gameObject, this.m_HeroWg);
            heroIcon.SetIconScale(0.85f, 0.85f, 0.85f);
            this.fubenMmoInitHero(heroIcon);
        }

        private void fubenMmoInitHero(HeroIcon icon)
        {
            // The death marker is reset on every build; it and the gray icon apply only on Battle
            // and MMOLeader pages, so other page types always show the hero as alive.
            this.m_isdie.gameObject.SetActive(false);
            UIBattleShowHero page = UIPageManager.Instance.GetPage("Fuben/UIBattleShowHero") as UIBattleShowHero;
            if (page.m_Type == HeroPageType.Battle || page.m_Type == HeroPageType.MMOLeader)
            {
                if (MMOTeamDieManager.Instance.IsDieByHeroid(this.m_HeroId))
                {
                    icon.GetComponent<HeroIcon>().SetGray();
                    this.m_isdie.gameObject.SetActive(true);
                }
            }
        }

        protected override void OnPress(bool isPressed)
        {

            // For a dead hero the prompt opens only on press-down (needAttention follows
            // isPressed), but base handling is skipped on both down and up, so no drag can start.
            if (this.FubenDragAndClick(isClick: true, surface: null, needAttention: isPressed))
            {
                return;
            }
            base.OnPress(isPressed);
        }

        protected override void OnDragDropStart()
        {
            base.OnDragDropStart();
            // Depth 100 is applied to the icon and the captain marker while they are dragged, so
            // they draw above neighbouring widgets.
            UITools.SetDepth(this.m_HeroWg.gameObject, 100);
            UITools.SetDepth(this.m_Captain.gameObject, 100);
        }

        protected override void OnDragDropRelease(GameObject surface)
        {
            base.OnDragDropRelease(surface);


            UIBattleShowHero page = UIPageManager.Instance.GetPage("Fuben/UIBattleShowHero") as UIBattleShowHero;

            // A null or unrecognised drop target counts as outside, and the hero is taken off its
            // slot.
            if (IsEmpty(surface)) //放置外
            {
                page.DeletePlaceData(this.m_PlaceID);
            }
            else//放置内
            {
                int id = 0;
                // When dropped on another hero cell, the target's slot id is used, unless the
                // target holds a dead hero; in that case FubenDragAndClick has already removed
                // this placement, and nothing else happens.
                if (surface.name == "UIBattleDragHeroCell(Clone)")
                {
                    if (this.FubenDragAndClick(isClick: false, surface: surface, needAttention: true))
                    {
                        return;
                    }
                    id = surface.GetComponent<UIBattleDragHeroCell>().m_PlaceID;
                }
                else
                {
                    // A bare slot named "_2" becomes "2" after the underscores are stripped,
                    // giving slot id 2. Only "_0" to "_3" get past IsEmpty here.
                    string replace = surface.name.Replace("_", string.Empty);
                    id = int.Parse(replace);
                }

                // If the target slot is unlocked, the two placements are exchanged; if it is
                // locked, the dragged hero is removed instead.
                if (UserManager.Instance.IsTeamPosIsUnLockAttention(id))
                    page.ExChangePlaceData(id, this.m_PlaceID, this.m_HeroId);
                else
                    page.DeletePlaceData(this.m_PlaceID);
            }
        }

        /// <summary>
        /// Returns true when the caller must stop. A click is blocked when this cell's hero is
        /// dead. A drop onto a cell holding a dead hero removes this placement and is also blocked.
        /// Pages that are not Battle or MMOLeader never block.
        /// </summary>
        private bool FubenDragAndClick(bool isClick, GameObject surface, bool needAttention = true)
        {
            UIBattleShowHero page = UIPageManager.Instance.GetPage("Fuben/UIBattleShowHero") as UIBattleShowHero;
            if (page.m_Type == HeroPageType.Battle || page.m_Type == HeroPageType.MMOLeader)
            {
                if (isClick)
                {
                    if (MMOTeamDieManager.Instance.IsDieByHeroid(this.m_HeroId))
                    {
                        if (needAttention)
                        {
                            this.AtteenPage();
                        }
                        return true;
                    }
                }
                else
                {
                    // Reached only from a drop on a cell named like the hero-cell clone, so the
                    // component is expected; an empty target (hero id 0 or below) never blocks.
                    int id = surface.GetComponent<UIBattleDragHeroCell>().m_HeroId;
                    if (id > 0 && MMOTeamDieManager.Instance.IsDieByHeroid(id))
                    {
                        if (needAttention)
                        {
                            this.AtteenPage();
                        }
                        page.DeletePlaceData(this.m_PlaceID);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a titled two-button text box from localized strings; its answer goes to
        /// RebornCallBack.
        /// </summary>
        private void AtteenPage()
        {
            string ok = LanguageManager.Instance.GetText("battle", "reborn");
            string cancel = LanguageManager.Instance.GetText("battle", "leave");
            string title = LanguageManager.Instance.GetText("battle", "title");
            string command = LanguageManager.Instance.GetText("zhenRong", "isdienochange");
            BoxManager.intance.CreateTextTipWithTitle(ok, cancel, title, command, this.RebornCallBack, false);
        }
        private void RebornCallBack(bool yes)
        {
            if (yes)
            {
                // On confirm, every page above the bottom one is closed before the revival at the
                // save point is started; cancelling does nothing.
                UIPageManager.Instance.ClosePagesRetainBottom();
                MMOTeamDieManager.Instance.EnterSavePointReborn();
            }
        }

        /// <summary>
        /// Only a non-null object named "_0" through "_3" or "UIBattleDragHeroCell(Clone)" counts
        /// as a drop target; any other name returns true.
        /// </summary>
        private bool IsEmpty(GameObject surface)
        {
            bool ret = false;

            if (surface == null
                || (surface.name != "_0"
                && surface.name != "_1"
                && surface.name != "_2"
                && surface.name != "_3"
                && surface.name != "UIBattleDragHeroCell(Clone)"))
            {
                ret = true;
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        public void OnClickHero()
        {
            // Clicking a dead hero does nothing and shows no prompt. Otherwise a click removes
            // this hero from its slot.
            if (this.FubenDragAndClick(isClick: true, surface: null, needAttention: false))
            {
                return;
            }

            UIBattleShowHero page = UIPageManager.Instance.GetPage("Fuben/UIBattleShowHero") as UIBattleShowHero;

            page.DeletePlaceData(this.m_PlaceID);
        }

        public void MoveLeave()
        {
            // Slides the cell from its local origin to 100 units lower while fading alpha from 1
            // to 0, both over 0.2 seconds with ease-out. The object is not hidden or destroyed
            // here.
            TweenPosition pos = UITools.AddTweenAni(base.gameObject, UITools.TweenerType.POS) as TweenPosition;
            pos.duration = 0.2f;
            pos.from = Vector3.zero;
            pos.to = new Vector3(0, -100, 0);
            pos.method = UITweener.Method.EaseOut;
            pos.PlayForward();

            TweenAlpha alpha = UITools.AddTweenAni(base.gameObject, UITools.TweenerType.ALPHA) as TweenAlpha;
            alpha.duration = 0.2f;
            alpha.from = 1f;
            alpha.to = 0;
            alpha.method = UITweener.Method.EaseOut;
            alpha.PlayForward();
        }
    }
}
