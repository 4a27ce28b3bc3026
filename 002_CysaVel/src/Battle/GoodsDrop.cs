/*
 * Goods drop whose ground visual and coloured label come from the DictGoods entry for the item's
 * ObjId, while the flight visual reuses the gold flight effect. Init stores the data and enters
 * StaticDound. MoveDrop's update then switches to MoveActor, which saves the ground position and
 * calls Destroy to release the ground effect, label and timer. It then places the flight effect at
 * the saved spot.
 */
using UnityEngine;
using CysaVel;
using CysaVel.UI;

namespace Battle
{
    public class GoodsDrop:MoveDrop
    {
        private DropItemName m_dropItemName;

        public GoodsDrop ()
        {}

        public override void Init(CysaVel.Item dropModel, ViewActor actor, bool isSelfGetDrop, bool isEmailSend)
        {
            base.Init(dropModel, actor, isSelfGetDrop,isEmailSend);
            SwitchState(DROPTYPE.StaticDound);
        }

        public override void Update()
        {
            base.Update();
        }

        public override void SwitchState (DROPTYPE type)
        {
            m_GoldType = type;

            switch (type)
            {
                case DROPTYPE.StaticDound:
                    m_StartTime = SceneManager.Instance.time;
                    // The goods entry keyed by the dropped item's ObjId supplies the resource
                    // name, quality and display name; the entry is used without a null check, so
                    // the id must exist.
                    DictGoods.Model goodsData = DictDataManager.Instance.dictGoods.GetModel(m_dropItem.ObjId);
                    DictGoodsType.Model goodsTypeData = DictDataManager.Instance.dictGoodsType.GetModel(goodsData.goodsTypeId);
                    // The prefab path is the entry's fubenDropResName under the Effect folder.
                    string resName = "Effect/"+ goodsData.fubenDropResName;
                    GameObject _dropObj = GameObjectPoolManager.Instance.GetGameObjectDirect(resName, true);
                    m_DropObj = _dropObj;
                    m_DropObj.transform.parent = gameObject.transform;
                    m_DropObj.transform.localPosition = GetRandomDropPosition(m_actor);
                    m_DropObj.transform.localEulerAngles = Vector3.zero;
                    m_DropObj.transform.localScale = Vector3.one;

                    string _dropName = string.Empty;
                    // The name is wrapped in an NGUI colour tag chosen by quality and closed with
                    // [-]. For a count above one, such as 3, the （3） goes inside the tag, so it
                    // takes the same colour.
                    _dropName = "[" + UICommon.GetGoodsQuaColor(goodsData.goodsQualityId) + "]" + goodsData.goodsName + "[-]";
                    if (m_dropItem.Num > 1)
                    {
                        _dropName = "[" + UICommon.GetGoodsQuaColor(goodsData.goodsQualityId) + "]" + goodsData.goodsName + "（" + m_dropItem.Num + "）[-]";
                    }
                    m_dropItemName = CreateItemName(_dropName, m_DropObj.transform.position);
                break;
                case DROPTYPE.MoveActor:
                    // Uses the gold flight entry of DictCommonEffect, so goods fly with the same
                    // effect as gold.
                    DictCommonEffect.Model effectModel1 = DictDataManager.Instance.dictCommonEffect.GetModel((int)DictCommonEffectEnum.FubenDropGoldFly);
                    string resName1 = effectModel1.resValue;
                    GameObject _dropObj1 = GameObjectPoolManager.Instance.GetGameObjectDirect(resName1, true);
                    if (m_DropObj != null)
                    {
                        Vector3 tempPos = new Vector3();
                        tempPos = m_DropObj.gameObject.transform.position;
                        Destroy();

                        m_DropObj = _dropObj1;
                        m_DropObj.transform.parent = gameObject.transform;
                        m_DropObj.transform.position = tempPos;
                        m_DropObj.transform.localEulerAngles = Vector3.zero;
                        m_DropObj.transform.localScale = Vector3.one;
                    }
                break;
            }

        }

        /// <summary>
        /// Same release order as the gold drop: the base chain runs first, then the label is
        /// released.
        /// </summary>
        public override void Destroy()
        {
            base.Destroy();

            DestroyItemName();

        }

        private void DestroyItemName()
        {
            if (m_dropItemName != null)
            {
                GameObjectPoolManager.Instance.Unspawn(m_dropItemName.gameObject);
                m_dropItemName = null;
            }
        }
    }
}
