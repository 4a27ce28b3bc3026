/*
 * Base for the conditions that let a behaviour collection start. Init stores the config row's id
 * and parses its parameter string into vals for subclasses to read, and CheckCondition is
 * overridden to give the answer. ShowCheckCondition passes a display toggle to
 * OnShowCheckCondition only when the value changes, so repeated calls with the same value do
 * nothing.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
///  行为集合得触发条件.  每个行为集合都应该有一个转换条件.
///  转移条件.所有的条件都应该从 HBCollectionExchangeCondition 继承下来.
/// </summary>

namespace Battle.Engine
{
    public class HBCollectionExchangeCondition
    {
        protected int modelDataID;
        public Dictionary<string, string> vals = new Dictionary<string, string>();
        public bool currentShow = false;

        /// <summary>
        /// Fetches the row again by the stored id on every read, so it is valid only after Init.
        /// </summary>
        public DictCommoneBehaviourCollectionCondition.Model modelData
        {
            get { return DictDataManager.Instance.dictCommoneBehaviourCollectionCondition.GetModel(modelDataID); }
        }

        public virtual void Init(DictCommoneBehaviourCollectionCondition.Model data)
        {
            modelDataID = data.id;
            vals = CommonUtil.GetDynamicParams(data.beParams);
        }

        public virtual bool CheckCondition(EngineHero hero) { return false; }

        public void ShowCheckCondition(EngineHero hero,bool isShow)
        {
            if (currentShow == isShow) { return; }
            currentShow = isShow;
            OnShowCheckCondition(hero,isShow);
        }

        protected virtual void OnShowCheckCondition(EngineHero hero, bool isShow) { }
    }
}
