/*
 * Shows one of two timed battle banners and clears it again. The all-enemy banner carries the
 * current copy's description and title, and the strong-enemy banner carries no text. Each banner
 * gets a pooled effect parented under it and a 2000 timer whose callback hides the banner, removes
 * the timer and returns the effect to the pool. The timer ids and effect references are shared
 * state: each is reset to 0 or null when its banner is hidden. Destroy cancels both timers and
 * releases both effects before the object itself is destroyed.
 */
using CysaVel;
using UnityEngine;

namespace Battle
{
    public class BattleTips : MonoBehaviour
    {
        public GameObject m_AllEnmeyTipObj;
        public GameObject m_BossTipObj;
        public UILabel m_AllEnmeyLab;
        public UILabel m_CopyTyperLab;
        /// <summary>
        /// Effect instances borrowed from GameObjectPoolManager, kept so that hiding or Destroy can
        /// hand them back; null while none is out.
        /// </summary>
        GameObject m_AllEnemyTipEffectObj;
        GameObject m_BossTipEffectObj;
        /// <summary>
        /// Timer ids from TimerFactory; set to 0 once the matching hide callback has run.
        /// </summary>
        int m_allEnemyTimerId;
        int m_bossTimerId;

        /// <summary>
        /// Activates the root and the all-enemy panel and hides the boss panel. It starts the hide
        /// timer before the effect and labels are set up.
        /// </summary>
        public void SetAllEnemyTipInfo()
        {
            gameObject.SetActive(true);
            m_AllEnmeyTipObj.SetActive(true);
            m_BossTipObj.SetActive(false);
            // After 2000 the timer calls HideAllEnemyTipCall, which removes this same id and
            // clears the effect.
            m_allEnemyTimerId = TimerFactory.GetInstance().CreateAndStart(2000, this.HideAllEnemyTipCall, false, true, true);
            DictCommonEffect.Model model = DictDataManager.Instance.dictCommonEffect.GetModel((int)DictCommonEffectEnum.FubenType);
            string resValue = model.resValue;
            GameObject M1STCloudEffect = GameObjectPoolManager.Instance.GetGameObjectDirect(resValue);
            // The effect is optional: if the pool returns null, the banner still shows and nothing
            // is kept to unspawn.
            if (M1STCloudEffect != null)
            {
                m_AllEnemyTipEffectObj = M1STCloudEffect;
                M1STCloudEffect.transform.parent = m_AllEnmeyTipObj.transform;
                M1STCloudEffect.transform.position = Vector3.zero;
                M1STCloudEffect.transform.eulerAngles = Vector3.zero;
                M1STCloudEffect.transform.localScale = Vector3.one;   
                ViewTools.SetViewObjLayer(M1STCloudEffect, "UI");
                // This effect gets render queue 3100, and the strong-enemy effect uses 3200.
                ViewTools.ChangeRenderQueue(M1STCloudEffect, 3100);
            }
            DictCopy.Model copyModle = DictDataManager.Instance.dictCopy.GetModel(FubenManager.Instance.CurFightCopyId);
            if (copyModle != null)
            {
                m_AllEnmeyLab.text = copyModle.playDesc;
                m_CopyTyperLab.text = copyModle.title;
            }
            else
            {
                // With no copy data the banner is hidden at once, which also removes the timer
                // started above and returns the effect.
                HideAllEnemyTipCall(string.Empty);
            }
            
        }

        /// <summary>
        /// Takes a string only so that it can be passed as the timer callback; the argument is
        /// never read.
        /// </summary>
        void HideAllEnemyTipCall(string a)
        {
            gameObject.SetActive(false);
            m_AllEnmeyTipObj.SetActive(false);
            TimerFactory.GetInstance().Remove(m_allEnemyTimerId);
            // Zeroed to mark that no all-enemy timer is pending.
            m_allEnemyTimerId = 0;
            if (m_AllEnemyTipEffectObj != null)
            {
                GameObjectPoolManager.Instance.Unspawn(m_AllEnemyTipEffectObj);
                m_AllEnemyTipEffectObj = null;
            }
        }  

        /// <summary>
        /// Same pattern as the all-enemy banner, but with no labels to fill, and the timer starts
        /// after the effect is placed.
        /// </summary>
        public void SetStrongEnemyTipInfo()
        {
            gameObject.SetActive(true);
            m_AllEnmeyTipObj.SetActive(false);
            m_BossTipObj.SetActive(true);
            DictCommonEffect.Model model = DictDataManager.Instance.dictCommonEffect.GetModel((int)DictCommonEffectEnum.FubenStrongEnemy);
            string resValue = model.resValue;
            GameObject M1STCloud = GameObjectPoolManager.Instance.GetGameObjectDirect(resValue);

            if (M1STCloud != null)
            {
                m_BossTipEffectObj = M1STCloud;
                M1STCloud.transform.parent = m_BossTipObj.transform;
                M1STCloud.transform.position = Vector3.zero;
                M1STCloud.transform.eulerAngles = Vector3.zero;
                M1STCloud.transform.localScale = Vector3.one;   
                ViewTools.SetViewObjLayer(M1STCloud, "UI");
                ViewTools.ChangeRenderQueue(M1STCloud, 3200);
            }

            m_bossTimerId = TimerFactory.GetInstance().CreateAndStart(2000, this.HideStrongEnemyTipCall, false, false, true);
        }

        void HideStrongEnemyTipCall(string a)
        {
            gameObject.SetActive(false);
            m_AllEnmeyTipObj.SetActive(false);
            TimerFactory.GetInstance().Remove(m_bossTimerId);
            m_bossTimerId = 0;
            if (m_BossTipEffectObj != null)
            {
                GameObjectPoolManager.Instance.Unspawn(m_BossTipEffectObj);
                m_BossTipEffectObj = null;
            }
        }

        /// <summary>
        /// Both effects are returned to the pool before GameObject.Destroy. As children of this
        /// object, they would otherwise be destroyed along with it.
        /// </summary>
        public void Destroy()
        {
            TimerFactory.GetInstance().Remove(m_allEnemyTimerId);
            TimerFactory.GetInstance().Remove(m_bossTimerId);
            if (m_AllEnemyTipEffectObj != null)
            {
                GameObjectPoolManager.Instance.Unspawn(m_AllEnemyTipEffectObj);
                m_AllEnemyTipEffectObj = null;
            }
            if (m_BossTipEffectObj != null)
            {
                GameObjectPoolManager.Instance.Unspawn(m_BossTipEffectObj);
                m_BossTipEffectObj = null;
            }
            GameObject.Destroy(gameObject); 
        }
    }
}
