/*
 * Holds one title's client-side state. The state is filled either piecemeal through InitData or
 * InitBaseData, or all at once from a TitleInfo message through InitAllData, and is then refreshed
 * by UpdateData. IsInTime tests the stored end time against the server clock. Attribute bonuses
 * are computed lazily: GetAttribute builds m_attrs through UpdateAttributes on first use. That
 * build takes the fixed bonuses from AttributeCalculateTools and merges the active ones only when
 * the title is both owned and activated.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CysaVel.PB;

namespace CysaVel
{
    public class Chenghao
    {
        int m_titleId;
        long m_endTime;
        int m_validtime;
        bool m_isWear;
        bool m_isActivate;
        int m_type;
        int m_level;
        int m_show;
        string m_titleName;
        string m_titlePic;
        string m_titleIcon;
        string m_titleBg;
        string m_getWay;
        List<TitleBaseProp> m_basePropList = new List<TitleBaseProp>();      //称号属性
        List<TitleExtraProp> m_extraPropList = new List<TitleExtraProp>();       //称号额外属性
        bool m_isHave;  //是否已有该称号

        /// <summary>
        /// Cache of computed bonuses. It stays null until the first GetAttribute or
        /// UpdateAttributes call. It is public, so anything that assigns it directly bypasses that
        /// lazy build.
        /// </summary>
        public Dictionary<AttributeEnum, Attribute> m_attrs;

        public int Id
        {
            get { return m_titleId; }
        }
        public long Endtime
        {
            get { return m_endTime; }
            set { m_endTime = value; }
        }
        public int Validtime
        {
            get { return m_validtime; }
            set { m_validtime = value; }
        }
        public bool IsWear
        {
            get { return m_isWear; }
            set { m_isWear = value; }
        }
        public bool IsActivate
        {
            get { return m_isActivate; }
            set { m_isActivate = value; }
        }
        public int Type
        {
            get { return m_type; }
        }
        public int Level
        {
            get { return m_level; }
        }
        public int Show
        {
            get { return m_show; }
        }
        public string TitleName
        {
            get { return m_titleName; }
        }
        public string TitlePic
        {
            get { return m_titlePic; }
        }
        public string TitleIcon
        {
            get { return m_titleIcon; }
        }
        public string TitleBg
        {
            get { return m_titleBg; }
        }
        public string GetWay
        {
            get { return m_getWay; }
        }
        public List<TitleBaseProp> BasePropList
        {
            get { return m_basePropList; }
        }
        public List<TitleExtraProp> ExtraPropList
        {
            get { return m_extraPropList; }
        }
        public bool IsHave
        {
            get { return m_isHave; }
        }

        /// <summary>
        /// Stores the long argument as the end time, unlike InitBaseData, which stores an int as
        /// the valid time. Neither method sets m_isHave, which keeps its default false, so
        /// UpdateAttributes yields an empty set for titles set up only this way.
        /// </summary>
        public void InitData(int id, long Validtime, bool isWear, bool isActivite,int level, string titlePic, string leftPic, string titleBg)
        {
            m_titleId = id;
            m_endTime = Validtime;
            m_isWear = isWear;
            m_isActivate = isActivite;
            m_level = level;
            m_titlePic = titlePic;
            m_titleIcon = leftPic;
            m_titleBg = titleBg;
        }

        /// <summary>
        /// 初始化称号信息时若没有时间限制则传0
        /// </summary>
        /// <param name="id"></param>
        /// <param name="Validtime"></param>
        /// <param name="isWear"></param>
        /// <param name="isActivite"></param>
        /// <param name="level"></param>
        /// <param name="titlePic"></param>
        /// <param name="leftPic"></param>
        /// <param name="titleBg"></param>
        public void InitBaseData(int id, int Validtime, bool isWear, bool isActivite, int level, string titlePic, string leftPic, string titleBg)
        {
            m_titleId = id;
            m_validtime = Validtime;
            m_isWear = isWear;
            m_isActivate = isActivite;
            m_level = level;
            m_titlePic = titlePic;
            m_titleIcon = leftPic;
            m_titleBg = titleBg;
        }
        /// <summary>
        /// Copies every field of the message, but appends its property lists to the ones already
        /// held instead of replacing them. Those lists start empty from their field initializers.
        /// </summary>
        public void InitAllData(TitleInfo data)
        {
            m_titleId = data.titleId;
            m_endTime = data.endTime;
            m_isWear = data.isWear;
            m_isActivate = data.isActivity;
            m_type = data.titleType;
            m_level = data.level;
            m_validtime = data.validtime;
            m_show = data.show;
            m_titleName = data.titleName;
            m_titlePic = data.titlePic;
            m_titleIcon = data.titleIcon;
            m_titleBg = data.titleBg;
            m_getWay = data.getWay;
            m_basePropList.AddRange(data.baseProp);
            m_extraPropList.AddRange(data.extraProp);
            m_isHave = data.isHave;
        }

        /// <summary>
        /// An end time of zero means no time limit. Otherwise the title counts as valid only while
        /// the end time is strictly later than ServerTimerTool.ServerUtcNow. For example, with end
        /// time 1000 and server time 1000 it returns false.
        /// </summary>
        public bool IsInTime()
        {
            if (Endtime == 0L)
            {
                return true;
            }
            if (this.Endtime > ServerTimerTool.ServerUtcNow)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Refreshes only the fields that change at runtime: end time, worn, activated and owned.
        /// It leaves m_attrs alone, so GetAttribute keeps returning the earlier bonuses until
        /// UpdateAttributes runs again.
        /// </summary>
        public void UpdateData(TitleInfo data)
        {
            m_endTime = data.endTime;
            m_isWear = data.isWear;
            m_isActivate = data.isActivity;
            m_isHave = data.isHave;
        }

        /// <summary>
        /// Builds the cache on first use. A type absent from the cache yields a fresh Attribute for
        /// that type, which is not stored, so callers always get a value rather than a lookup
        /// failure.
        /// </summary>
        public Attribute GetAttribute(AttributeEnum attrType)
        {
            if (m_attrs == null)
            {
                UpdateAttributes();
            }
            if (m_attrs != null)
            {
                if (m_attrs.ContainsKey(attrType))
                {
                    return m_attrs[attrType];
                }
                else
                {
                    return new Attribute(attrType);
                }
            }
            else
            {
                return new Attribute(attrType);
            }
        }

        /// <summary>
        /// 刷新属性,称号只有在有的时候才计算属性
        /// </summary>
        public void UpdateAttributes()
        {
            // Owned titles start from the fixed bonuses, and the active ones are merged on top
            // only while the title is activated. A title that is not owned gets an empty
            // dictionary rather than null, so GetAttribute does not rebuild it on every call.
            if (m_isHave)
            {
                m_attrs = GetFixedAttributes();
                if (IsActivate)
                {
                    m_attrs = Attribute.MergeDict(m_attrs, GetActiveAttributes());
                }
            }
            else
            {
                m_attrs = new Dictionary<AttributeEnum, Attribute>();
            }
        }

        /// <summary>
        /// 获取激活属性
        /// </summary>
        /// <returns></returns>
        public Dictionary<AttributeEnum, Attribute> GetActiveAttributes()
        {
            return AttributeCalculateTools.CalculateChengHaoActiveAttribute(this.Id);
        }
        /// <summary>
        /// 获取称号固定属性
        /// </summary>
        /// <returns></returns>
        public Dictionary<AttributeEnum, Attribute> GetFixedAttributes()
        {
            return AttributeCalculateTools.CalculateChengHaoFixedAttribute(this.Id);
        }
    }
}
