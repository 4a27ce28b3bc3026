/*
 * Represents one item dropped in a dungeon scene. Init looks up the goods definition and spawns
 * the pooled model at a random drop position under this object. It places a quality effect at the
 * same spot and adds a coloured name label. It then starts a timer whose length comes from the
 * FubenDropGetTime config value. When that timer fires and the drop belongs to the local player,
 * the get event is sent first. Destroy then returns the label and the effect to the pool and
 * clears the timer, after the base class's own Destroy has run.
 */
using System.Collections.Generic;
using CysaVel;
using UnityEngine;

namespace Battle
{
    public class BoxDrop : DropBase
    {
        private DropItemName m_dropItemName;
        private GameObject m_dropItemQualityEffectObj;

        /// <summary>
        /// Holds -1 while no timer is active; Destroy relies on this to stop and remove the timer
        /// at most once.
        /// </summary>
        private int m_timerFactoryId = -1;

		public override void Init(Item dropModel, ViewActor actor, bool isSelfGetDrop, bool isEmailSend)
        {
            base.Init(dropModel, actor, isSelfGetDrop, isEmailSend);

            DictGoods.Model goodsDictModel = DictDataManager.Instance.dictGoods.GetModel(dropModel.ObjId);
            CreateItemModel(goodsDictModel);

            // When CreateItemModel returns early because of an empty resource name or a failed
            // load, no model object is set, and neither a name label nor a timer is created.
            if (null == m_DropObj)
            {
                return;
            }

            string itemName = string.Empty;
            // The name is wrapped in an NGUI colour tag picked by quality and closed with [-]; a
            // quantity above 1 is appended in full-width parentheses, so Num 3 adds （3） before the
            // closing tag.
            itemName = "[" + CysaVel.UI.UICommon.GetGoodsQuaColor(goodsDictModel.goodsQualityId) + "]" + goodsDictModel.goodsName + "[-]";
            if (dropModel.Num > 1)
            {
                itemName = "[" + CysaVel.UI.UICommon.GetGoodsQuaColor(goodsDictModel.goodsQualityId) + "]" + goodsDictModel.goodsName + "（" + dropModel.Num + "）" + "[-]";
            }
            m_dropItemName = CreateItemName(itemName, m_DropObj.transform.localPosition);

            // The config value is multiplied by 1000 before reaching the timer, so a setting of 30
            // gives 30000.
            int time = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.FubenDropGetTime) * 1000;
            m_timerFactoryId = TimerFactory.GetInstance().CreateAndStart(time, TimeOverCall, false, true, true);
		}

		#region 创建装备模型

		private void CreateItemModel(DictGoods.Model dictModel)
		{
			string modelPath = string.Empty;
			modelPath = dictModel.fubenDropResName;
			if (string.IsNullOrEmpty(modelPath))
            {
				return;
            }

            GameObject itemObj = GameObjectPoolManager.Instance.GetGameObjectDirect(modelPath, true);
            if (null == itemObj)
            {
				LogFact.Inst().LogError("error! fail load " + modelPath + "! CreateItemModel failed!");
                return;
            }

            // The model and the quality effect share this one random position, so the effect sits
            // exactly on the item.
            Vector3 randomPos = GetRandomDropPosition(m_actor);

            m_DropObj = itemObj;
            m_DropObj.transform.parent = gameObject.transform;
            m_DropObj.transform.localPosition = randomPos;
            m_DropObj.transform.localEulerAngles = Vector3.zero;
            m_DropObj.transform.localScale = Vector3.one;

            string effectPath = string.Empty;
            // An unknown quality gives an empty path here; the effect lookup then fails and the
            // else branch logs the goods id and quality.
            effectPath += GetItemQualityResPath(dictModel.goodsQualityId);
            m_dropItemQualityEffectObj = GameObjectPoolManager.Instance.GetGameObjectDirect(effectPath, true);
            if (m_dropItemQualityEffectObj != null)
            {
                m_dropItemQualityEffectObj.transform.parent = gameObject.transform;
                m_dropItemQualityEffectObj.transform.localPosition = randomPos;
                m_dropItemQualityEffectObj.transform.localEulerAngles = Vector3.zero;
                m_dropItemQualityEffectObj.transform.localScale = Vector3.one;
            }
            else
            {
                LogFact.Inst().LogError("File not exist! Path:" + effectPath + " DropGoods goodsId:" + dictModel.goodsId + " DropGoods goodsQualityId:" + dictModel.goodsQualityId);
            }
		}

        private string GetItemQualityResPath(int goodsQua)
		{
			string itemQualityResPath = string.Empty;
			string qualityName = CysaVel.UI.UICommon.GetQualityColor(goodsQua);

			DictCommonEffect.Model effectModel = null;
            // Five quality names map to drop effect entries, with jin using the Cheng entry; any
            // other name logs an error and leaves the returned path empty.
            switch (qualityName)
            {
                case "lv":
                    effectModel = DictDataManager.Instance.dictCommonEffect.GetModel((int)DictCommonEffectEnum.FubenDropLvQuality);
                    break;
                case "lan":
                    effectModel = DictDataManager.Instance.dictCommonEffect.GetModel((int)DictCommonEffectEnum.FubenDropLanQuality);
                    break;
                case "zi":
                    effectModel = DictDataManager.Instance.dictCommonEffect.GetModel((int)DictCommonEffectEnum.FubenDropZiQuality);
                    break;
                case "jin":
                    effectModel = DictDataManager.Instance.dictCommonEffect.GetModel((int)DictCommonEffectEnum.FubenDropChengQuality);
                    break;
                case "hong":
                    effectModel = DictDataManager.Instance.dictCommonEffect.GetModel((int)DictCommonEffectEnum.FubenDropHongQuality);
                    break;
                default:
                    LogFact.Inst().LogError("GetItemQualityResPath() Error GoodsQualityId:" + goodsQua);
                    break;
            }

			if (effectModel != null)
			{
				itemQualityResPath = effectModel.resValue;
			}
			return itemQualityResPath;
		}
		#endregion

		public override void Update()
        {
			base.Update();
        }

        private void TimeOverCall(string a)
        {
            // Only the local player's own drop sends the get event on timeout; every drop is
            // destroyed either way.
            if (m_isSelfGetDrop)
            {
                SendGetEvt();
            }

            Destroy();
        }

        public override void Destroy()
        {
            base.Destroy();

            // Each pooled object is set to null after Unspawn, so a second Destroy call does not
            // return it to the pool twice.
            if (m_dropItemName != null)
            {
                GameObjectPoolManager.Instance.Unspawn(m_dropItemName.gameObject);
                m_dropItemName = null;
            }

            if (m_dropItemQualityEffectObj != null)
            {
				GameObjectPoolManager.Instance.Unspawn(m_dropItemQualityEffectObj);
                m_dropItemQualityEffectObj = null;
            }

            if (m_timerFactoryId != -1)
            {
                TimerFactory.GetInstance().Stop(m_timerFactoryId);
                TimerFactory.GetInstance().Remove(m_timerFactoryId);
                m_timerFactoryId = -1;
            }
        }
	}
}
