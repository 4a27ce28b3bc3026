/*
 * Front end for the guide overlay, reached through Instance via the scene's guide unit manager. It
 * holds the cover panel carrying CoverSprites, the speech and state word bubbles, a blocking mask
 * and four anchor transforms. ShowNewGuide, ShowPageState and Mask first clear earlier guides with
 * HideGuide, and the ShowNewGuide variants turn a target's BoxCollider into a rectangle for
 * CoverSprites. HideGuide also restarts the click count and timer that OnMaskClick uses to
 * force-skip a stuck guide cell.
 */
using CysaVel.UI;
using UnityEngine;

namespace CysaVel
{
    /// <summary>
    /// this script is the guide manager
    /// </summary>
    public class GuideManager : MonoBehaviour
    {
        /// <summary>
        /// The click count, and the seconds of Time.time (scaled by timeScale), that OnMaskClick
        /// needs before it skips the current guide cell.
        /// </summary>
        private const int MAX_CLICK_COUNT = 3;
        private const float MAX_MASK_TIMER = 3f;

        public GameObject GuildCoverPanel;

        public GameObject GuideSimpleSayWord;

        public GameObject GuideMask;

        public GameObject GuidePageStateWord;

        //四个位置
        public Transform leftDownPos;
        public Transform rightDownPos;
        public Transform leftUpPos;
        public Transform rightUpPos;

        public static GuideManager Instance
        {
            get
            {
                // Not cached: every access walks SceneManager.Instance to the guide unit manager's
                // field.
                return global::SceneManager.Instance.guideExeUnitManager.GuideManager;
            }
        }

        /// <summary>
        /// OnMaskClick increments this count and HideGuide resets it to 0.
        /// </summary>
        public int maskClickCount;

        /// <summary>
        /// Time.time of the last HideGuide or Mask call, which starts the window compared against
        /// MAX_MASK_TIMER.
        /// </summary>
        public float maskTimer;

        //外部是否判断是否显示
        public bool IsInGuide()
        {
            // Uses activeInHierarchy with null checks, so an object that is active itself but
            // under an inactive parent does not count here.
            return (GuildCoverPanel != null && GuildCoverPanel.activeInHierarchy
            || GuideSimpleSayWord != null && GuideSimpleSayWord.activeInHierarchy
            || GuideMask != null && GuideMask.activeInHierarchy
            || GuidePageStateWord != null && GuidePageStateWord.activeInHierarchy);
        }

        /// <summary>
        /// 显示备战状态文字（固定在对应位置）
        /// </summary>
        /// <param name="stateWord"></param>
        /// <param name="wordPos"></param>
        /// <param name="anchorType"></param>
        public void ShowPageState(string stateWord, Vector3 wordPos, CoverSprites.AnchorType anchorType)
        {
            //先关闭前序
            HideGuide();
            GuildCoverPanel.GetComponent<CoverSprites>().ShowPageStateWord(stateWord, wordPos, anchorType);
        }

        /// <summary>
        /// 生成新的指引
        /// 指引的数据必须在策划填表上写死
        /// </summary>
        public void ShowNewGuide(GameObject colliderTarget, string word, Vector3 wordPos, int particleIndex = -1, CoverSprites.HandType handType = CoverSprites.HandType.RIGHT_BOTTOM, CoverSprites.AnchorType anchorType = CoverSprites.AnchorType.Absolut, bool squareSpace = true, bool showSkipBtn = true)
        {
            //每次新指引被调用时都先关闭前序
            HideGuide();

            // Builds the rect from the collider's local top-left corner and size. Center (10, 0)
            // and size (80, 40) give x = -30, y = 20, w = 80, h = 40; the collider's transform
            // scale is not applied.
            float x, y, w, h;
            BoxCollider col = colliderTarget.GetComponent<BoxCollider>();
            if (col != null)
            {
                x = col.center.x - col.size.x / 2;
                y = col.center.y + col.size.y / 2;
                w = col.size.x;
                h = col.size.y;
            }
            else
            {
                //上层其实是先判断完了才开始调用这个的,原尺寸显示出来，以标志出具体是哪一个对象调用时出现问题
                Debug.LogError("指引热点对象" + colliderTarget.name + "无BOXCollide");
                // The fallback is a 100 by 100 square centred on the target's origin, used after
                // logging the object name.
                x = -50;
                y = 50;
                w = 100;
                h = 100;
            }
            //传到遮罩进行显示
            GuildCoverPanel.GetComponent<CoverSprites>().ShowForceWithWord(new Rect(x, y, w, h), colliderTarget.transform, word, wordPos, particleIndex, handType, anchorType, squareSpace, showSkipBtn);
        }

        /// <summary>
        /// Unlike ShowNewGuide, this does not call HideGuide first, so the blocking mask, the state
        /// word, the target sign and the click counter are not reset.
        /// </summary>
        public void ShowNewGuideFree(GameObject colliderTarget, string word, Vector3 wordPos, UIPage page, int particleIndex = -1, CoverSprites.HandType handType = CoverSprites.HandType.RIGHT_BOTTOM, CoverSprites.AnchorType anchorType = CoverSprites.AnchorType.Absolut, bool squareSpace = true)
        {
            float x, y, w, h;
            BoxCollider col = colliderTarget.GetComponent<BoxCollider>();
            if (col != null)
            {
                x = col.center.x - col.size.x / 2;
                y = col.center.y + col.size.y / 2;
                w = col.size.x;
                h = col.size.y;
            }
            else
            {
                //上层其实是先判断完了才开始调用这个的,原尺寸显示出来，以标志出具体是哪一个对象调用时出现问题
                Debug.LogError("指引热点对象" + colliderTarget.name + "无BOXCollide");
                x = -50;
                y = 50;
                w = 100;
                h = 100;
            }
            //传到遮罩进行显示
            GuildCoverPanel.GetComponent<CoverSprites>().ShowForceWithWordFree(new Rect(x, y, w, h), colliderTarget.transform, word, wordPos, particleIndex, handType, anchorType, squareSpace, page);
        }

        /// <summary>
        /// 打开遮罩
        /// </summary>
        /// <param name="maskShow"></param>
        public void Mask(bool maskShow)
        {
            //每次指引被调用时都先关闭前序
            HideGuide();
            //打开遮罩按钮计时，与GuideManager中的计时一致
            maskTimer = Time.time;
            // Passing false still hides everything through HideGuide, so no guide is left visible.
            GuideMask.SetActive(maskShow);
        }

        public void HideGuide()
        {
            // Restarting the count and timer here gives each new guide a fresh window for the
            // click and time limits.
            maskClickCount = 0;
            maskTimer = Time.time;
            if (GuildCoverPanel != null)
            {
                GuildCoverPanel.GetComponent<CoverSprites>().Hide();
            }
            if (GuideSimpleSayWord != null)
            {
                GuideSimpleSayWord.SetActive(false);
            }
            if (GuideMask != null)
            {
                GuideMask.SetActive(false);
            }
            if (GuidePageStateWord != null)
            {
                GuidePageStateWord.SetActive(false);
            }
        }

        public bool IsAnyGuideShowing()
        {
            // Checks activeSelf, so an object switched on under an inactive parent counts as
            // showing here, while IsInGuide would return false.
            return GuildCoverPanel.activeSelf || GuideSimpleSayWord.activeSelf || GuideMask.activeSelf || GuidePageStateWord.activeSelf;
        }

        public void DestroyPanel()
        {
            if (GuildCoverPanel != null)
            {
                // Only hides the speech bubble and the cover panel. No objects are destroyed, and
                // the mask and state word keep their state.
                Instance.GuideSimpleSayWord.SetActive(false);
                GuildCoverPanel.GetComponent<CoverSprites>().Hide();
            }
        }

        /// <summary>
        /// 如果点击次数超过3次，自动完成当前指引unit
        /// </summary>
        public void OnMaskClick()
        {
            // Example with a current unit, after Mask(): clicks at 1 s, 2 s and 3.5 s reach count
            // 3 with 3.5 s elapsed, so the cell is skipped. If the third click comes at 2.5 s it
            // only logs, and a fourth click at 4 s skips.
            maskClickCount++;
            if (maskClickCount >= MAX_CLICK_COUNT)
            {
                string debugstring = "mask click count:" + maskClickCount;
                if (SceneManager.Instance.guideExeUnitManager.currentGuideUnit != null)
                {
                    debugstring = debugstring + " big unit:" + SceneManager.Instance.guideExeUnitManager.currentGuideUnit.modelData.guide_unit_id;
                    if (SceneManager.Instance.guideExeUnitManager.currentGuideUnit.currentStep != null)
                    {
                        debugstring = debugstring + " small step:" + SceneManager.Instance.guideExeUnitManager.currentGuideUnit.currentStep.modelData.guide_step_id;
                    }
                    if (maskClickCount >= MAX_CLICK_COUNT && (Time.time - maskTimer) > MAX_MASK_TIMER)
                    {
                        debugstring += "clicked max and max time,so force skip guide";
                        SceneManager.Instance.guideExeUnitManager.SkipGuideCell();
                    }
                }
                else
                {
                    Debug.LogError("big unit is null,so force hide guide");
                    // With no current unit, the overlay is simply hidden, which also resets the
                    // count to 0.
                    HideGuide();
                }
                // Logged as an error on every click from the third on, whether or not anything was
                // skipped.
                Debug.LogError(debugstring);
            }
        }
    }
}
