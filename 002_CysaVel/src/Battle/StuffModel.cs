/*
 * Drives the model of a breakable scene object. LoadModel also takes a pooled break effect,
 * attaches it to the actor at the origin and hides it. StartPosui hides the model and shows that
 * effect. DestroyModel returns the model and the effect to the pool.
 */
using Battle.Engine;
using CysaVel;
using UnityEngine;

namespace Battle
{
    public class StuffModel : ModelBase
    {
        private GameObject m_posuiEffect = null;

        public override void LoadModel()
        {
            base.LoadModel();

            string effectRes = "Effect/changjing_texiao/stuff/shideng_1@frag";
            m_posuiEffect = GameObjectPoolManager.Instance.GetGameObjectDirect(effectRes);
            m_posuiEffect.transform.parent = actor.transform;
            m_posuiEffect.transform.localPosition = Vector3.zero;
            m_posuiEffect.transform.localEulerAngles = Vector3.zero;
            m_posuiEffect.transform.localScale = Vector3.one;
            m_posuiEffect.SetActive(false);
        }

        /// <summary>
        /// Every hang point resolves to the model's own transform. The result is null until a hero
        /// model exists.
        /// </summary>
        public override Transform GetMonoTrans(HangPointType pos)
        {
            if (heroModel != null)
            {
                return heroModel.gameObject.transform;
            }

            return null;
        }

        public override void DestroyModel()
        {
            GameObjectPoolManager.Instance.Unspawn(heroModel);

            GameObjectPoolManager.Instance.Unspawn(m_posuiEffect);
            base.DestroyModel();
        }

        public void StartPosui()
        {
            // The model is hidden before the effect is shown, so only the break effect stays
            // visible.
            Hide();

            m_posuiEffect.SetActive(true);
        }
    }
}
