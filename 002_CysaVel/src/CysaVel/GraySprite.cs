/*
 * Switches a UISprite between its original atlas and a gray copy shared through GrayUIController.
 * The controller counts users of each copy by this component's Id. Start applies the serialized
 * m_gray, and OnDestroy releases this sprite's claim so the controller can destroy the copy once
 * no sprite uses it.
 */
using UnityEngine;

namespace CysaVel
{
    [RequireComponent(typeof(UISprite))]
    public class GraySprite : MonoBehaviour {

        public bool m_gray = false;

        private static int m_uid = 0;
        private int m_id = 0;

        private UISprite m_spirte;
        private UIAtlas m_normalAtlas;
        private UIAtlas m_grayAtlas;

        private void Awake()
        {
            // A static counter gives every instance a distinct Id, which the controller stores in
            // its per-atlas usage set.
            m_uid++;
            m_id = m_uid;

            m_spirte = this.gameObject.GetComponent<UISprite>();
            if (m_spirte != null)
            {
                // The original atlas is captured in Awake, before SetGray can replace
                // sprite.atlas, so ungraying can restore it.
                m_normalAtlas = m_spirte.atlas;
            }
        }

        private void Start()
        {
            SetGray(m_gray);
        }

        private void OnDestroy()
        {
            if (m_grayAtlas != null)
            {
                GrayUIController.Inst().RemoveGrayAtlas(this);
            }
        }

        public int Id
        {
            get { return m_id; }
        }

        public UIAtlas GrayAtlas
        {
            get { return m_grayAtlas; }
        }

        public UIAtlas NormalAtlas
        {
            get { return m_normalAtlas; }
        }

        public void SetGray(bool bGray)
        {
            m_gray = bGray;
            if (m_gray)
            {
                // The gray atlas is requested once and then reused on later toggles, so this
                // sprite registers with the controller only once.
                if (m_grayAtlas == null)
                {
                    m_grayAtlas = GrayUIController.Inst().GetGrayAtlas(this);
                }
                m_spirte.atlas = m_grayAtlas;
            }
            else
            {
                m_spirte.atlas = m_normalAtlas;
            }
             
        }

       
    }
}
