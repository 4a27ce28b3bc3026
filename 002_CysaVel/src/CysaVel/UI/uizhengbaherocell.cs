/*
 * Rebuilds a hero model under m_heroModel. Existing children are cleared first, so a null hero
 * leaves it empty and only logs; otherwise the model is created, the holder is turned by rotationY
 * around Y, and a created model loops its idle animation and gets its formation scale and
 * position.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UIZhengBaHeroCell : MonoBehaviour
    {
        public GameObject m_heroModel;

        public void Init(float rotationY,Hero hero)
        {
            if (m_heroModel == null)
            {
                return;
            }
            UITools.CleanParentChlid(m_heroModel.gameObject);
            if (hero == null)
            {
                if (Debug.logger.logEnabled) LogFact.Inst().LogError("不存在该英雄");
                return;
            }

            GameObject model = UITools.CreatHeroModelByHero(hero, m_heroModel, null, false, false, Hero.HeroModelUseType.ZhenRong, true);
            m_heroModel.transform.localEulerAngles = new Vector3(0, rotationY, 0);

            if (model != null)
            {
                UITools.PlayModelAni(hero.Model.resoureName, model, WrapMode.Loop, "idle");
                UICommon.SetHeroModelScaleAndPos(model, hero.Id, Hero.HeroModelUseType.ZhenRong);
            }
        }
    }
}
