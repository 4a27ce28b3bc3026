/*
 * Shows one die in the gamble result row, either at once as a face sprite, as a placeholder
 * carrying an effect, or through a short roll. ShowWithAni drives a coroutine that hides the face
 * and clears the placeholder, then waits 0.1 s. It then plays a shared roll effect for 0.4 s and
 * falls through to Show, so Show is the one place that picks the sprite.
 */
using System.Collections;

namespace CysaVel.UI
{
    using UnityEngine;

    public class UIUnionGambleBone : MonoBehaviour
    {
        public UISprite m_boneSp;
        public GameObject m_boneRoot;
        public GameObject m_aniRoot;
        public GameObject m_huabanObj;

        private GameObject m_boneAni;

        private int m_timerId;

        /// <summary>
        /// Values 1 to 6 build the sprite name from the digit, e.g. 3 gives "banghui_img_23", and 0
        /// gives the special face. Any other value only logs and keeps the old sprite, yet the root
        /// is still shown.
        /// </summary>
        public void Show(int bone)
        {
            this.m_aniRoot.SetActive(false);
            if (bone > 0 && bone <= 6)
            {
                this.m_boneSp.GetComponent<UISprite>().spriteName = "banghui_img_2" + bone;
            }
            else if (bone == 0)
            {
                this.m_boneSp.GetComponent<UISprite>().spriteName = "banghui_img_nvdi";
            }
            else
            {
                LogFact.Inst().LogError("UnionGamble bone type error :" + bone);
            }
            this.m_boneSp.GetComponent<UISprite>().MakePixelPerfect();
            this.m_boneRoot.SetActive(true);
            
        }

        public void ShowWithAni(int bone)
        {
            // Stopping earlier coroutines lets a repeated call restart the roll instead of running
            // two at once. Unity will not start a coroutine on an inactive object, hence the
            // check.
            this.StopAllCoroutines();

            if(gameObject.activeSelf && gameObject.activeInHierarchy)
                StartCoroutine(DelayShowing(bone));
        }

        public void ShowHuaban()
        {
            this.m_boneRoot.SetActive(false);
            this.m_huabanObj.SetActive(true);

            const float Scale = 0.99f;

            GameObject effect = UITools.CreatObj("Effect/UI/zhishaizi_02");
            UITools.AddChildSafe(effect, this.m_huabanObj);
            effect.transform.localScale = new Vector3(Scale, Scale, Scale);
            effect.transform.localPosition = new Vector3(-1f,-1f,0f);
            effect.SetActive(true);
        }
        
        IEnumerator DelayShowing(int bone)
        {
            this.m_boneRoot.SetActive(false);
            this.m_huabanObj.SetActive(true);

            UITools.CleanParentChlid(this.m_huabanObj);

            yield return new WaitForSeconds(0.1f);

            // The roll effect is created on the first roll only and reused under m_aniRoot
            // afterwards.
            if(m_boneAni == null)
            {
                m_boneAni = UITools.CreatEffect("shaizi_xulie_fy01", 0);
                UITools.AddChildSafe(m_boneAni, this.m_aniRoot);
            }
            
            this.m_aniRoot.SetActive(true);
            yield return new WaitForSeconds(0.4f);

            this.m_aniRoot.SetActive(false);

            this.Show(bone);

            TimerFactory.GetInstance().Remove(m_timerId);

        }

        void OnDestroy()
        {
            TimerFactory.GetInstance().Remove(m_timerId);
        }
    }
}
