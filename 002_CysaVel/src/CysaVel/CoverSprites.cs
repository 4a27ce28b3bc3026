/*
 * Draws the guide highlight around one UI target: corner sprites and shading pieces around a
 * rectangle, a sized mask widget, a target sign, a text bubble, a pointing hand with an effect,
 * and a particle. GuideManager derives the rectangle from the target's BoxCollider and calls
 * ShowForceWithWord or ShowForceWithWordFree. Each moves this object onto the target's position
 * and then reattaches it under the GuideManager node. The forced path shows the frame, shading and
 * skip button, with a delayed hand; the free path hides them and ties the hand effect to a page.
 * Hide undoes the placement and clears currentHand.
 */
using CysaVel;
using CysaVel.UI;
using UnityEngine;

namespace CysaVel
{
    /// <summary>
    /// 遮罩类
    /// </summary>
    public class CoverSprites : MonoBehaviour
    {
        //UI可用尺寸
        private const int slowBackWidth = 1024;
        private const int slowBackHeith = 768;

        /// <summary>
        /// Corner sprites of the highlight frame. The forced path places them exLength/2 outside
        /// the rectangle, and the free path hides them.
        /// </summary>
        public GameObject LeftTop;
        public GameObject RightTop;
        public GameObject LeftBottom;
        public GameObject RightBottom;

        public GameObject Mask;

        /// <summary>
        /// Shading pieces that the forced path places exactly on the four rectangle corners; the
        /// free path turns them off.
        /// </summary>
        public GameObject alpha_LeftTop;
        public GameObject alpha_RightTop;
        public GameObject alpha_LeftBottom;
        public GameObject alpha_RightBottom;
        public GameObject alpha_Mask;

        /// <summary>
        /// Each HandType activates one of the six hand pointers, and HideHandType switches all six
        /// off before each choice.
        /// </summary>
        public GameObject leftTopHand;

        public GameObject leftBottomHand;

        public GameObject rightTopHand;

        public GameObject rightBottomHand;

        public GameObject middleTopHand;

        public GameObject middleBottomHand;

        /// <summary>
        /// The hand picked by the last ShowHandType or ShowHandTypeFree, and the node the hand
        /// effect goes under. It is null for HandType.NONE or after Hide.
        /// </summary>
        public GameObject currentHand { get; private set; }
        //手上的特效粒子的index
        public GameObject[] highLigthParticleSize;

        public GameObject jumpBtn;

        //遮罩的位置
        public float x;
        /// <summary>
        /// x, y, w and h hold the last rectangle: x is its left edge, y is its top edge, and the
        /// bottom edge lies at y - h.
        /// </summary>
        public float y;
        public float w;
        public float h;

        public GameObject TargetSign;

        //在具体的一个游戏单元中是否播放动画
        private bool playAnimationing;

        //当遮罩完全写透时，稍作停顿的时刻
        private bool waitMoment;

        //几个定时器
        private float timer;
        private float duration = 0.5f;
        private float waitDuration = 0.6f;

        private float startWidth;
        private float startHeith;

        private float endWidth;
        private float endHeith;

        private float xSpeed;
        private float ySpeed;

        /// <summary>
        /// Padding added to the mask and target sign size. The corner sprites shift by the integer
        /// half, so 6 gives 3 per side, and an odd 7 would also give 3.
        /// </summary>
        public int exLength = 6;

        public void ShowTarget(Vector3 pos, int w, int l, bool squareSpace)
        {
            // The sign is positioned in this object's local space, which sits on the target after
            // placement, and UITexture sizes it to the padded rectangle.
            this.TargetSign.transform.localScale = Vector3.one;
            this.TargetSign.transform.localPosition = pos;
            this.TargetSign.SetActive(true);
            this.TargetSign.GetComponent<UITexture>().SetDimensions(w, l);
        }

        public void HideTarget()
        {
            TargetSign.SetActive(false);
        }

        //关闭
        public void Hide()
        {
            // The object is reparented back under the manager node before localPosition is zeroed,
            // so a later show starts from that node's origin.
            if (GuideManager.Instance.transform != null)
            {
                gameObject.transform.parent = GuideManager.Instance.transform;
            }
            HideTarget();
            HideHandType();
            this.gameObject.transform.localPosition = Vector3.zero;
            this.gameObject.SetActive(false);
            playAnimationing = false;
            currentHand = null;
        }

        public void PlayMaskAnimation()
        {
            playAnimationing = true;
            waitMoment = false;
        }

        void Update()
        {
        }

        /// <summary>
        /// Runs through RunCoroutine, not this component, so it keeps going after this object is
        /// deactivated. About 0.1 s after the call the chosen hand turns on, and after another 0.1
        /// s the effect is attached.
        /// </summary>
        private System.Collections.IEnumerator ShowHandType(HandType handType)
        {
            HideHandType();
            yield return new WaitForSeconds(0.1f);

            switch (handType)
            {
                case HandType.LEFT_TOP:
                    this.leftTopHand.SetActive(true);
                    currentHand = this.leftTopHand;
                    break;
                case HandType.LEFT_BOTTOM:
                    this.leftBottomHand.SetActive(true);
                    currentHand = this.leftBottomHand;
                    break;
                case HandType.RIGHT_TOP:
                    this.rightTopHand.SetActive(true);
                    currentHand = this.rightTopHand;
                    break;
                case HandType.RIGHT_BOTTOM:
                    this.rightBottomHand.SetActive(true);
                    currentHand = this.rightBottomHand;
                    break;
                case HandType.MIDDLE_TOP:
                    this.middleTopHand.SetActive(true);
                    currentHand = this.middleTopHand;
                    break;
                case HandType.MIDDLE_BOTTOM:
                    this.middleBottomHand.SetActive(true);
                    currentHand = this.middleBottomHand;
                    break;
                default:
                    currentHand = null;
                    break;
            }
            yield return new WaitForSeconds(0.1f);
            //添加特效，通过路径挂点
            if (currentHand != null)
            {
                // The effect is created with depth 10, then CleanParentChlid runs on the hand
                // before AddChildSafe puts the effect under it. HandType.NONE skips this block.
                GameObject night = UITools.CreatEffect("mf_xinshouyindao_wuqixiaojian",0);
                UITools.SetDepth(night,10);
                UITools.CleanParentChlid(currentHand);
                UITools.AddChildSafe(night, currentHand);
            }
        }

        /// <summary>
        /// Makes the same hand choice as ShowHandType but at once. The effect gets a
        /// GuideOnPageClose bound to page, and depth 3 instead of 10.
        /// </summary>
        private void ShowHandTypeFree(HandType handType, UIPage page)
        {
            HideHandType();

            switch (handType)
            {
                case HandType.LEFT_TOP:
                    this.leftTopHand.SetActive(true);
                    currentHand = this.leftTopHand;
                    break;
                case HandType.LEFT_BOTTOM:
                    this.leftBottomHand.SetActive(true);
                    currentHand = this.leftBottomHand;
                    break;
                case HandType.RIGHT_TOP:
                    this.rightTopHand.SetActive(true);
                    currentHand = this.rightTopHand;
                    break;
                case HandType.RIGHT_BOTTOM:
                    this.rightBottomHand.SetActive(true);
                    currentHand = this.rightBottomHand;
                    break;
                case HandType.MIDDLE_TOP:
                    this.middleTopHand.SetActive(true);
                    currentHand = this.middleTopHand;
                    break;
                case HandType.MIDDLE_BOTTOM:
                    this.middleBottomHand.SetActive(true);
                    currentHand = this.middleBottomHand;
                    break;
                default:
                    currentHand = null;
                    break;
            }
            if (currentHand != null)
            {
                GameObject night = UITools.CreatEffect("mf_xinshouyindao_wuqixiaojian", 0);

                //添加界面和遮罩的依赖
                night.AddComponent<GuideOnPageClose>().DestroyAll(page);

                UITools.SetDepth(night, 3);
                UITools.CleanParentChlid(currentHand);
                UITools.AddChildSafe(night, currentHand);
            }
        }

        private void HideHandType()
        {
            // Deactivates every hand object but leaves currentHand unchanged; Hide clears that
            // separately.
            this.leftTopHand.SetActive(false);
            this.leftBottomHand.SetActive(false);
            this.rightTopHand.SetActive(false);
            this.rightBottomHand.SetActive(false);
            this.middleTopHand.SetActive(false);
            this.middleBottomHand.SetActive(false);
        }

        public void ShowSkipObj(bool isShow)
        {
        }

        /// <summary>
        /// Values 1 to 6 each select one hand object. NONE, or any other value, falls to the
        /// default case and leaves no hand shown.
        /// </summary>
        public enum HandType
        {
            NONE = 0,
            LEFT_TOP = 1,
            LEFT_BOTTOM = 2,
            RIGHT_TOP = 3,
            RIGHT_BOTTOM = 4,
            MIDDLE_TOP = 5,
            MIDDLE_BOTTOM = 6
        }

        public enum AnchorType
        {
            /// <summary>
            /// Absolut parents to the GuideManager node; the other four parent to the matching
            /// corner transform held by GuideManager.
            /// </summary>
            Absolut,
            LeftDown,
            RightDown,
            LeftUp,
            RightUp
        }

        void SetAnthor(GameObject targetObj, AnchorType anchorType, Vector3 wordPos)
        {
            // Reparenting happens first, so wordPos is applied as a local offset from the chosen
            // anchor, not as a world position.
            if (anchorType == AnchorType.Absolut)
            {
                targetObj.transform.parent = GuideManager.Instance.transform;
            }
            else if (anchorType == AnchorType.LeftDown)
            {
                targetObj.transform.parent = GuideManager.Instance.leftDownPos;
            }
            else if (anchorType == AnchorType.RightDown)
            {
                targetObj.transform.parent = GuideManager.Instance.rightDownPos;
            }
            else if (anchorType == AnchorType.LeftUp)
            {
                targetObj.transform.parent = GuideManager.Instance.leftUpPos;
            }
            else if (anchorType == AnchorType.RightUp)
            {
                targetObj.transform.parent = GuideManager.Instance.rightUpPos;
            }
            targetObj.transform.localPosition = wordPos;
        }

        void ShowParticle(int particleIndex)
        {
            // Every particle is turned off first. A negative index leaves all of them off, and an
            // index at or past the array length throws IndexOutOfRangeException.
            foreach (var item in highLigthParticleSize)
            {
                item.SetActive(false);
            }
            if (particleIndex >= 0)
            {
                highLigthParticleSize[particleIndex].SetActive(true);
            }
        }

        /// <summary>
        /// 显示备战状态文字
        /// </summary>
        /// <param name="word"></param>
        /// <param name="wordPos"></param>
        /// <param name="anchorType"></param>
        public void ShowPageStateWord(string word, Vector3 wordPos, AnchorType anchorType)
        {
            // Only an exact empty string hides the state word. Null is not equal to string.Empty,
            // so it goes to the show branch.
            if (word == string.Empty)
            {
                CysaVel.GuideManager.Instance.GuidePageStateWord.SetActive(false);
            }
            else
            {
                GameObject simpleWord = null;
                simpleWord = GuideManager.Instance.GuidePageStateWord;
                simpleWord.GetComponent<GuideSimpleWord>().Show(word);
                simpleWord.SetActive(true);
                SetAnthor(simpleWord, anchorType, wordPos);
            }
        }

        /// <summary>
        /// 显示蒙版，新手指引专用
        /// </summary>
        public void ShowForceWithWord(Rect rect, Transform target, string word, Vector3 wordPos, int particleIndex, HandType handType, AnchorType anchorType, bool squareSpace, bool showSkipBtn)
        {
            // The rectangle is in the target collider's local units, with a top-left origin. For
            // example, rect (-50, 50, 100, 100) puts alpha_LeftTop at (50, 50), alpha_RightTop at
            // (50, -50), alpha_LeftBottom at (-50, 50) and alpha_RightBottom at (-50, -50).
            x = rect.x;
            y = rect.y;
            w = rect.width;
            h = rect.height;
            this.alpha_LeftTop.transform.localPosition = new Vector3(x + w, y, 0);
            this.alpha_RightTop.transform.localPosition = new Vector3(x + w, y - h, 0);
            this.alpha_LeftBottom.transform.localPosition = new Vector3(x, y, 0);
            this.alpha_RightBottom.transform.localPosition = new Vector3(x, y - h, 0);
            alpha_LeftTop.SetActive(true);
            alpha_RightTop.SetActive(true);
            alpha_LeftBottom.SetActive(true);
            alpha_RightBottom.SetActive(true);

            // With exLength 6, the same rect puts LeftTop at (53, 53), RightTop at (53, -53),
            // LeftBottom at (-53, 53) and RightBottom at (-53, -53), and the mask becomes 106 by
            // 106.
            LeftTop.transform.localPosition = new Vector3(x + w + exLength / 2, y + exLength / 2, 0);
            RightTop.transform.localPosition = new Vector3(x + w + exLength / 2, y - h - exLength / 2, 0);
            LeftBottom.transform.localPosition = new Vector3(x - exLength / 2, y + exLength / 2, 0);
            RightBottom.transform.localPosition = new Vector3(x - exLength / 2, y - h - exLength / 2, 0);

            Mask.GetComponent<UIWidget>().SetDimensions((int)w + exLength, (int)h + exLength);

            // Assigning transform.parent keeps the world position. Copying the target's
            // localPosition under its own parent and then reparenting to the manager leaves this
            // object on the target's world position in manager space, after which z is zeroed.
            this.gameObject.transform.parent = target.parent;
            this.gameObject.transform.localPosition = new Vector3(target.transform.localPosition.x, target.transform.localPosition.y, target.transform.localPosition.z);
            this.gameObject.transform.localScale = Vector3.one;

            //再把对象挂回到manager的节点下
            this.gameObject.transform.parent = GuideManager.Instance.transform;
            this.gameObject.transform.localPosition = new Vector3(this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y, 0f);
            // Deactivating and then activating fires OnDisable and OnEnable on this object and its
            // children, even if it was already active.
            this.gameObject.SetActive(false);
            this.gameObject.SetActive(true);
            // The sign is centred on the collider's center. Without a BoxCollider it falls back to
            // this object's origin.
            BoxCollider box = target.GetComponent<BoxCollider>();
            Vector3 center = Vector3.zero;
            if (box != null)
            {
                center = box.center;
            }
            ShowTarget(center, (int)w + exLength, (int)h + exLength, squareSpace);
            //show word
            if (word == string.Empty)
            {
                // An empty word hides the bubble and leaves jumpBtn as it was, because the skip
                // button is only set in the other branch.
                CysaVel.GuideManager.Instance.GuideSimpleSayWord.SetActive(false);
            }
            else
            {
                GameObject simpleWord = null;

                simpleWord = GuideManager.Instance.GuideSimpleSayWord;
                simpleWord.GetComponent<GuideSimpleWord>().Show(word);
                simpleWord.SetActive(true);
                SetAnthor(simpleWord, anchorType, wordPos);
                // Resetting before PlayForward restarts the fade from the beginning on every show,
                // even if the tween had already finished.
                simpleWord.GetComponent<TweenAlpha>().ResetToBeginning();
                simpleWord.GetComponent<TweenAlpha>().PlayForward();

                jumpBtn.SetActive(showSkipBtn);
            }
            
            LeftTop.SetActive(true);
            RightTop.SetActive(true);
            LeftBottom.SetActive(true);
            RightBottom.SetActive(true);
            //show mask
            Mask.SetActive(true);
            //show hand
            RunCoroutine.Run(ShowHandType(handType));
            // Runs right away, while the hand from the coroutine appears only after its delay.
            ShowParticle(particleIndex);
        }
        /// <summary>
        /// In the free variant, no corner frame, shading, target sign or skip button is turned on
        /// here. The hand is shown at once, with its effect tied to page.
        /// </summary>
        public void ShowForceWithWordFree(Rect rect, Transform target, string word, Vector3 wordPos, int particleIndex, HandType handType, AnchorType anchorType, bool squareSpace, UIPage page)
        {
            x = rect.x;
            y = rect.y;
            w = rect.width;
            h = rect.height;
            LeftTop.SetActive(false);
            RightTop.SetActive(false);
            LeftBottom.SetActive(false);
            RightBottom.SetActive(false);
            this.jumpBtn.SetActive(false);
            Mask.GetComponent<UIWidget>().SetDimensions((int)w + exLength, (int)h + exLength);

            // Uses the same reparent sequence as the forced path, placing this object on the
            // target's world position under the manager node.
            this.gameObject.transform.parent = target.parent;
            this.gameObject.transform.localPosition = new Vector3(target.transform.localPosition.x, target.transform.localPosition.y, target.transform.localPosition.z);
            this.gameObject.transform.localScale = Vector3.one;

            //再把对象挂回到manager的节点下
            this.gameObject.transform.parent = GuideManager.Instance.transform;
            this.gameObject.transform.localPosition = new Vector3(this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y, 0f);
            this.gameObject.SetActive(false);
            this.gameObject.SetActive(true);
            //show word
            if (word == string.Empty)
            {
                CysaVel.GuideManager.Instance.GuideSimpleSayWord.SetActive(false);
            }
            else
            {
                GameObject simpleWord = null;

                simpleWord = GuideManager.Instance.GuideSimpleSayWord;
                simpleWord.GetComponent<GuideSimpleWord>().Show(word);
                simpleWord.SetActive(true);
                SetAnthor(simpleWord, anchorType, wordPos);
                simpleWord.GetComponent<TweenAlpha>().ResetToBeginning();
                simpleWord.GetComponent<TweenAlpha>().PlayForward();
            }
            //hide four side of shadow
            alpha_LeftTop.SetActive(false);
            alpha_RightTop.SetActive(false);
            alpha_LeftBottom.SetActive(false);
            alpha_RightBottom.SetActive(false);
            //show mask
            Mask.SetActive(true);
            //show hand
            ShowHandTypeFree(handType, page);
            ShowParticle(particleIndex);
        }

        public void OnSkipNewGuide()
        {
            // Hands the skip to the guide unit manager; nothing is hidden here directly.
            SceneManager.Instance.guideExeUnitManager.SkipGuideCell();
        }
    }
}
