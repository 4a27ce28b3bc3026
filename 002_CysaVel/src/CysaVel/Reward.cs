/*
 * Extends Item with a first-obtained flag and, for rewards built from a SingleObject, an optional
 * Hero. That Hero is built from the packet's hero data when the reward is a hero or a hero turned
 * into goods. Static helpers build reward lists from SingleObject or SelectedItem packets, and
 * merge two lists by adding the counts of matching entries.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;
using CysaVel.PB;

namespace CysaVel
{
	public class Reward : Item
	{
        /// <summary>
        /// Only the SingleObject constructor reads this from the packet; the other constructors
        /// start it false, and the setter can change it later.
        /// </summary>
        private bool m_isFirstDrop;   //是否首次获得

        /// <summary>
        /// True for hero rewards and for hero-to-goods rewards; only the SingleObject constructor
        /// sets it.
        /// </summary>
        private bool m_isGetHero;     //奖励物品是掉落的 武将
        /// <summary>
        /// Null unless IsGetHero is true.
        /// </summary>
        private Hero m_GetHero;           //奖励物品是掉落的 武将
        private bool m_IsGetHeroToGoods;  //是得到武将转化成的物品

        public Reward(DictClassEnum classId,int objId,int num) : base(classId,objId,num)
		{
			this.m_isFirstDrop = false;
        }
        public Reward(int classId, int objId, int num) : base(classId, objId, num)
        {
            this.m_isFirstDrop = false;
        }
        /// <summary>
        /// Hero data in the packet is read only when the class is Hero or the hero-to-goods flag is
        /// set.
        /// </summary>
        public Reward(SingleObject singleObject) : base(singleObject.classId, singleObject.objId, singleObject.valNum)
        {
            m_isFirstDrop = singleObject.firstObtain;

            m_IsGetHeroToGoods = false;
            m_isGetHero = false;
            if (singleObject.classId == (int)DictClassEnum.Hero)
            {
                m_isGetHero = true;
                m_GetHero = new Hero();
                // The hero is built from the packet's id, level, experience, quality and star,
                // with a final argument of 1.
                m_GetHero.InitData(singleObject.hero.heroId, singleObject.hero.heroLevel, singleObject.hero.currentExp, singleObject.hero.heroQualityId, singleObject.hero.star, 1);
            }

            //武将转化成的物品
            if (singleObject.isHeroToGoods)
            {
                // When both conditions hold, this branch builds a second Hero that replaces the
                // one from the class check.
                m_isGetHero = true;
                m_IsGetHeroToGoods = singleObject.isHeroToGoods;
                m_GetHero = new Hero();
                m_GetHero.InitData(singleObject.hero.heroId, singleObject.hero.heroLevel, singleObject.hero.currentExp, singleObject.hero.heroQualityId, singleObject.hero.star, 1);
            }
        }
        public Reward(SelectedItem selectedItem) : base(selectedItem)
        {
            m_isFirstDrop = false;
        }
        public bool IsFirstDrop
        {
            get { return m_isFirstDrop; }
            set { m_isFirstDrop = value; }
        }
        public bool IsGetHero
        {
            get { return m_isGetHero; }
        } 
        public bool IsGetHeroToGoods
        {
            get { return m_IsGetHeroToGoods; }
        }
        public Hero GetHero
        {
            get { return m_GetHero; }
        }
        public static List<Reward> MergeRewards(List<Reward> source1, List<Reward> source2)
        {
            // The new list holds the same Reward objects as source1, so adding to Num in place
            // also changes them as seen through source1. Appended source2 objects are shared the
            // same way.
            List<Reward> newList = new List<Reward>(source1);
            foreach (Reward reward in source2)
            {
                int idx = 0;
                // A linear search stops at the first entry that IsSame matches and adds the count
                // there. Example: source1 A×3 merged with source2 A×2 and B×1 gives A×5 and B×1.
                // Duplicates within source2 also merge, because later entries search the ones
                // already appended.
                for (; idx < newList.Count; idx++)
                {
                    if (newList[idx].IsSame(reward))
                    {
                        newList[idx].Num += reward.Num;
                        break;
                    }
                }
                // idx reaches Count only when the loop ended without a match.
                if (idx >= newList.Count)
                {
                    newList.Add(reward);
                }
            }
            return newList;
        }

        public static List<Reward> GenrateRewardList(List<SingleObject> singleObjects)
        {
            List<Reward> ret = new List<Reward>() ;
            // Null input yields an empty list, not null.
            if (singleObjects != null)
            {

                for (int i = 0; i < singleObjects.Count; i++)
                {
                    Reward item = new Reward(singleObjects[i]);
                    ret.Add(item);
                }
            }
            return ret;
        }

        public static List<Reward> GenrateRewardList(List<SelectedItem> selectedItems)
        {
            List<Reward> ret = new List<Reward>();
            if (selectedItems != null)
            {
                for (int i = 0; i < selectedItems.Count; i++)
                {
                    Reward item = new Reward(selectedItems[i]);
                    ret.Add(item);
                }
            }
            return ret;
        }
    }

}
