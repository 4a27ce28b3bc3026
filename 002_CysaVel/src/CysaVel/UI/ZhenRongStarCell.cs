/*
 * Drives one node of a hero star track, either a regular star step or a branch star. The two Init
 * overloads set the lock point and line sprite, can rebuild the three effect objects, and hook the
 * point's press to OpenStarTips. isStar records which overload ran last, and both the tips and the
 * animation replay use it. OpenStarAni starts a per-frame fill of m_lineMove in Update. When the
 * fill ends, the cell reinitialises itself without new effects and refreshes the star panel on the
 * main page.
 */
using System.Security;
using UnityEngine;

namespace CysaVel.UI
{
    public class ZhenRongStarCell : MonoBehaviour
    {
        /// <summary>
        /// Amount added to the slider each frame during the open animation, so a fill from 0 to 1
        /// takes roughly 20 frames.
        /// </summary>
        const float anicount = 0.05f;
        public UISlider m_lineMove;
        public GameObject m_lineEffect;
        public UISprite m_line;
        public UISprite m_point;
        public GameObject m_openEffect;
        public GameObject m_lockpoint;
        public GameObject m_ChangeEffect;
        public bool isunLock;
        public int m_star;
        Hero m_hero;
        ZhenRongStarInfoTips m_tips;
        public DictHeroBranchStar.Model m_branchStar;
        public bool m_isactive;
        bool isOpenAni;
       
        /// <summary>
        /// True after the star overload of Init and false after the branch overload; Update and
        /// OpenStarTips branch on it to replay the matching Init and open the matching tips.
        /// </summary>
        bool isStar = true;

        public void Init(Hero h, int star, bool iscreateffect=true)
        {
            int iscurStar = UICommon.GetHeroCurStar(star);
            isStar = true;
            m_star = star;
            m_hero = h;
            // When the helper returns 5 the line is hidden; no branch here shows it again for
            // other values.
            if (iscurStar == 5)
            {
                m_line.gameObject.SetActive(false);
            }
           
            // A step counts as unlocked once the hero's star reaches it: a hero at star 3 unlocks
            // cells 1 to 3, and cell 4 stays locked with its lock point hidden.
            isunLock = h.Star >= star ;
            m_lockpoint.gameObject.SetActive(isunLock);
            if (isunLock)
            {
                m_line.spriteName = "yx_img_dianliangxian";
            }
            else
            {
                m_line.spriteName = "yx_img_texiaocao";
            }
            // Replays from Update and RefreshBranchStar pass false, so the existing effect objects
            // and the slider position are kept.
            if(iscreateffect)
                CreatMoveEffect();
            AddTips();
        }

        public void Init(Hero h, DictHeroBranchStar.Model m,bool iscreateffect = true) {
            isStar = false;
            m_hero = h;
            m_branchStar = m;
            m_point.spriteName = "yx_img_19";
            // Unlock state and active state both come from the hero by the model id. The lock
            // point follows active rather than unlocked, so an unlocked but inactive branch star
            // shows no lit point.
            isunLock = h.IsBranchStarUnlock(m.id);
            m_isactive = m_hero.IsBranchStarActive(m.id);
            m_lockpoint.GetComponent<UISprite>().spriteName = "yx_img_xingliangtai2";
            m_lockpoint.gameObject.SetActive(m_isactive);
            if (isunLock)
            {
                m_line.spriteName = "yx_img_dianliangxian";
            }
            else
            {
                m_line.spriteName = "yx_img_texiaocao";
            }
            if(iscreateffect)
                 CreatMoveEffect();
            AddTips();
        }

        public void RefreshBranchStar(Hero h) {
            // Reuses the model stored by the branch overload, so that overload must have run
            // first.
            Init(h,m_branchStar,false);
        }
        void AddTips()
        {
            // Adds an event listener to the point if it has none before the press handler is
            // attached.
            var listener = m_point.GetComponent<UIEventListener>();
            if (listener == null)
            {
                listener = m_point.gameObject.AddComponent<UIEventListener>();
            }
            UIEventListener.Get(m_point.gameObject).onPress += OpenStarTips;
        }

        void OpenStarTips(GameObject g,bool iscan)
        {
            // Press down opens tips and release closes them. Any open tips are released before new
            // ones are created, so at most one tips object is held in m_tips.
            if (iscan)
            {
                if (isStar)
                {
                    // Star 1 shows a pop-up message instead of tips.
                    if (m_star != 1)
                    {
                        if (m_tips != null)
                        {
                            m_tips.Release();
                            m_tips = null;
                        }
                        m_tips = TipsMananger.Instance.CreatStarTips(m_hero.Id, m_star);
                    }
                    else
                    {
                        BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "onestar"));
                    }
                }
                else {
                    if (m_tips != null)
                    {
                        m_tips.Release();
                        m_tips = null;
                    }
                    m_tips = TipsMananger.Instance.CreatBrahStarTips(m_hero.Id,m_branchStar.id);
                }
            }
            else {
                if (m_tips != null)
                {
                    m_tips.Release();
                    m_tips = null;
                }
            }
        }

        public void OnDestroy() {
            // Releases tips still open when the cell is destroyed.
            if (m_tips != null) {
                m_tips.Release();
                m_tips = null;
            }
        }
        void CreatMoveEffect()
        {
            // Each holder's children are cleared before a fresh effect is added, so repeated calls
            // replace the effects instead of stacking them. All three start hidden, and the slider
            // is reset to 0 for the next animation.
            UITools.CleanParentChlid(m_lineEffect);
            GameObject ef = UITools.CreatEffect("ui_lianxian", 0f);
            UITools.AddChild(ef, m_lineEffect);
            m_lineEffect.gameObject.SetActive(false);
            m_lineMove.value = 0;
            UITools.CleanParentChlid(m_openEffect);
            GameObject a = UITools.CreatEffect("ui_shengxing", 0f);
            UITools.AddChild(a, m_openEffect);
            m_openEffect.gameObject.SetActive(false);
            UITools.CleanParentChlid(m_ChangeEffect);
            GameObject b = UITools.CreatEffect("ui_xuanzhong", 0f);
            UITools.AddChild(b, m_ChangeEffect);
            m_ChangeEffect.gameObject.SetActive(false);
        }

        /// <summary>
        /// 刷新开启动画
        /// </summary>
        public void OpenStarAni()
        {
            // Only sets the flag; Update does the animation work.
            isOpenAni = true;
        }

        void Update()
        {
            if (isOpenAni)
            {
                // While the slider is below 1, the line effect is shown and the slider advances.
                // On the frame it reaches 1, the animation stops, the open effect is shown, and
                // Init is replayed without effects to pick up the new unlock state. The slider
                // stays at 1 until CreatMoveEffect runs again.
                if (m_lineMove.value < 1)
                {
                    m_lineEffect.gameObject.SetActive(true);
                    m_lineMove.value += anicount;
                }
                else
                {
                    isOpenAni = false;
                    m_openEffect.gameObject.SetActive(true);
                    m_lineEffect.gameObject.SetActive(false);
                    if (isStar)
                    {
                        Init(m_hero, m_star, false);
                    }
                    else {
                        Init(m_hero, m_branchStar, false);
                    }
                    RefreshMain();
                }
            }
        }

        void RefreshMain()
        {
            // Gets the main page's star panel object; when that object exists, its star info is
            // reinitialised and its star points are redrawn for the same hero.
            ZhenRongMainPage zhenrongmain = (UIPageManager.Instance.GetPage("ZhenRong/ZhenRongMainPage")) as ZhenRongMainPage;
            GameObject go = zhenrongmain.GetShowGm(ZhenRongMainPage.ShowInfo.STAR);
            if (go != null)
            {
                ZhenRongHeroStarInfo starinfo = go.GetComponent<ZhenRongHeroStarInfo>();
                starinfo.Init(m_hero,false);
                starinfo.RefreshStarPoint(m_hero);
            }
        }
    }
}
