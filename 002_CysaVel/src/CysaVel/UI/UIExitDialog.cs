/*
 * A standalone exit confirmation dialog, a MonoBehaviour rather than a UIPage. Init writes the
 * captions and hooks YesClick and NoClick to the buttons by name, with the sides swapped when
 * change is set. A click closes the dialog, then passes true or false to the stored callback.
 * Closing removes the dialog from the UIManager NETWORK layer and destroys its GameObject.
 */
using UnityEngine;
using CysaVel.UI;
namespace CysaVel.UI
{
    public class UIExitDialog : MonoBehaviour
    {
        public UILabel m_LeftLb;

        public UILabel m_RightLb;

        public UIButton m_LeftBtn;

        public UIButton m_RightBtn;

        public GameObject m_Mask;

        public UILabel m_ContentLb;

        public UILabel m_TitleLb;

        public GameObject m_TextTipObj;

        public GameObject m_all;

        /// <summary>
        /// The callback can be null, and then a click only closes the dialog.
        /// </summary>
        BoxManager.BoxDel m_del;

        public void Init(string yes, string no, string content, BoxManager.BoxDel call, bool change = false)
        {
            if (change)//换一下顺序
            {
                m_RightLb.text = yes;
                m_LeftLb.text = no;

                // The delegate is bound to this component and a method name. The onClick lists
                // grow with each call, so Init is meant to run once.
                EventDelegate addDel = new EventDelegate(gameObject.GetComponent<UIExitDialog>(), "YesClick");
                m_RightBtn.onClick.Add(addDel);

                EventDelegate addDel2 = new EventDelegate(gameObject.GetComponent<UIExitDialog>(), "NoClick");
                m_LeftBtn.onClick.Add(addDel2);
            }
            else
            {
                m_LeftLb.text = yes;
                m_RightLb.text = no;

                EventDelegate addDel = new EventDelegate(gameObject.GetComponent<UIExitDialog>(), "YesClick");
                m_LeftBtn.onClick.Add(addDel);
                EventDelegate addDel2 = new EventDelegate(gameObject.GetComponent<UIExitDialog>(), "NoClick");
                m_RightBtn.onClick.Add(addDel2);
            }

            m_del = call;

            m_ContentLb.text = content;
        }

        public void Init(string yes, string no, string title, string content, BoxManager.BoxDel call, bool change = false)
        {
            // Runs the three-text setup first, then sets the title and shows the tip object.
            Init(yes, no, content, call, change);
            m_TitleLb.text = title;
            m_TextTipObj.SetActive(true);
        }

        public void YesClick()
        {
            // The dialog closes before the callback. Unity runs Destroy at the end of the frame,
            // so the callback still runs while the object exists.
            Close();
            if (m_del != null)
            {
                m_del(true);
            }

        }

        void AddMaskAni()
        {
            TweenAlpha ann = UITools.AddTweenAni(m_Mask, UITools.TweenerType.ALPHA) as TweenAlpha;
            ann.from = ann.gameObject.GetComponent<UISprite>().alpha;
            ann.to = 0;
            ann.duration = 0.2f;
            ann.PlayForward();
        }

        public void NoClick()
        {
            Close();
            if (m_del != null)
            {
                m_del(false);
            }
        }

        public void Close()
        {
            // The panel is removed from the NETWORK layer before it is destroyed, so the manager
            // no longer lists it.
            UIManager.Instance.RemovePanel(this, UILayerEnum.NETWORK);
            UnityEngine.Object.Destroy(this.gameObject);
        }

    }
}
