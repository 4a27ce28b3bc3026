/*
 * Plays the success animation after an equip star-up or quality-up, comparing the equip before and
 * after. InitData stores the type and both equips, then builds the title effect, one comparison
 * row per attribute and the two icons, leaving the rows and the particle parent hidden.
 * AfterTopLineShow starts InnerContentAnim, which turns on the effects and the middle lines,
 * reveals each row in turn and then shows the continue area. m_Index, set while the rows are
 * built, tells the animation how many rows to reveal, and OnOkBtn closes the page.
 */
#region Namespace

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

#endregion

namespace CysaVel.UI
{
    /// <summary>
    /// 升级成功展示获得内容界面
    /// </summary>
    public class EquipUpgradeSucEffectPage : UIPage
    {
        #region Member

        #region public

        #region 模板资源名字
        //属性条
        private const string m_templatePropInfoName = "TemplatePropInfo";
        //属性名
        private const string m_templatePropNameName = "PropNameLabel";
        //属性值
        private const string m_templatePropValueName1 = "PropValueLabel1";
        //属性值
        private const string m_templatePropValueName2 = "PropValueLabel2";
        #endregion

        #region 有序动画时间配置
        private const float TIME_PARTICLE_TRIGGER = 0.1f;
        private const float TIME_TOPLINE_SHOW_TRIGGER = 0.2f;
        private const float TIME_MASK_SHOW_1_TRIGGER = 0.2f;
        private const float TIME_ICON_AND_ARROW_SHOW_TRIGGER = 0.2f;
        private const float TIME_MASK_SHOW_2_TRIGGER = 0.2f;
        private const float TIME_PROP_BTN_SHOW_TRIGGER = 0.2f;
        #endregion

        /// <summary>
        /// 金色粒子父级物件
        /// </summary>
        public GameObject m_particlePos;
        /// <summary>
        /// 背景图片
        /// </summary>
        public UISprite m_bg;
        /// <summary>
        /// 上线
        /// </summary>
        public GameObject m_topLine;
        /// <summary>
        /// 下线
        /// </summary>
        public GameObject m_bottomLine;
        /// <summary>
        /// 中间线
        /// </summary>
        public GameObject[] m_mideLines;
        /// <summary>
        /// 旧属性区域
        /// </summary>
        public GameObject m_mask;
        /// <summary>
        /// 旧图标
        /// </summary>
        public UIWidget m_preIcon;
        /// <summary>
        /// 新图标
        /// </summary>
        public UIWidget m_curIcon;
        /// <summary>
        /// 旧名称
        /// </summary>
        public UILabel m_preName;
        /// <summary>
        /// 新名称
        /// </summary>
        public UILabel m_curName;
        /// <summary>
        /// 箭头
        /// </summary>
        public GameObject m_arrow;
        /// <summary>
        /// 神石星级闪光
        /// </summary>
        public GameObject m_EquipEffect;
        /// <summary>
        /// 显示最新星值的显示模型
        /// </summary>
        public GameObject m_CurEquipEffect;
        /// <summary>
        /// 属性位置
        /// </summary>
        public GameObject[] m_propPos;
        /// <summary>
        /// 点击继续
        /// </summary>
        public UILabel m_ClickToContinue;
        public GameObject m_ClickObj;

        #endregion

        #region private

        /// <summary>
        /// Chooses the title effect in InitTitleEffect; set by InitData.
        /// </summary>
        private Type m_type;
        private Equip m_preEquip;
        private Equip m_curEquip;
        /// <summary>
        /// Number of m_propPos slots filled by InitEquipAtt; a blend attribute with an extra value
        /// uses two of them.
        /// </summary>
        private int m_Index;

        #endregion

        #endregion

        #region Method

        #region public
        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="preEquip">基础装备</param>
        /// <param name="curEquip">当前经过升级后的装备</param>
        public void InitData(Type type, Equip preEquip, Equip curEquip)
        {
            //设置界面的类型
            m_type = type;
            m_preEquip = preEquip;
            m_curEquip = curEquip;
            if (m_ClickToContinue != null)
            {
                m_ClickToContinue.text = LanguageManager.Instance.GetText_Common("clickToContinue");
            }
            // The continue area stays hidden until InnerContentAnim has revealed the rows.
            m_ClickObj.SetActive(false);
            //更新标题
            InitTitleEffect();
            //初始化装备属性
            InitEquipAtt();
            //初始化图标
            InitIcons();
        }

        #endregion

        #region 图标相关 以及通用

        //标题效果
        private void InitTitleEffect()
        {
            string effectName = string.Empty;
            // Each Type value picks its own title effect name.
            switch (m_type)
            {
                case Type.Equip_StarUp:
                    effectName = "juexingchenggong_fy";
                    break;
                case Type.Equip_QualityUp:
                    effectName = "shengpinchenggong_fy";
                    break;
            }
            GameObject go = UITools.CreatEffect(effectName);
            if (go)
            {
                UITools.AddChildSafe(go, m_particlePos);
            }
            // The effect is attached, but its parent stays hidden until InnerContentAnim turns it
            // on.
            m_particlePos.SetActive(false);
        }

        //显示装备属性
        private void InitEquipAtt()
        {
            m_Index = 0;
            // This page instance is passed to each row's AddEffect.
            UIPage page = UIPageManager.Instance.GetPage("ZhenRong/EquipUpgradeSucEffectPage");
            for (int i = 0; i < 32; i++)
            {
                Attribute att1 = m_preEquip.GetAttribute((AttributeEnum)i);
                Attribute att2 = m_curEquip.GetAttribute((AttributeEnum)i);
                // An attribute is listed if either the old or the new equip has a positive value,
                // so a newly gained attribute still shows its old value.
                if (att1.Value <= 0 && att2.Value <= 0)
                {
                    continue;
                }

                // For a blend attribute whose new extra value is positive, the extra parts get
                // their own row first, built from the old and new ExtraValueString.
                if (att2.ValueType==AttributeValueEnum.Blend && att2.ExtraValue > 0)
                {
                    GameObject go1 = UITools.CreatObj("UI/Pages/ZhenRong/HeroAttCompItem");
                    if (go1 != null)
                    {
                        HeroAttCompItem item1 = go1.GetComponent<HeroAttCompItem>();
                        item1.Init(att1.Text, att1.ExtraValueString, att2.ExtraValueString);
                        UITools.AddChild(go1, m_propPos[m_Index]);
                        item1.AddEffect(page);
                        // Rows start hidden; AttCellShow reveals them one by one.
                        m_propPos[m_Index].SetActive(false);
                    }
                    // The index advances even if the prefab did not load, so later rows keep their
                    // slot order.
                    m_Index++;
                }

                GameObject go = UITools.CreatObj("UI/Pages/ZhenRong/HeroAttCompItem");
                if (go != null)
                {
                    HeroAttCompItem item = go.GetComponent<HeroAttCompItem>();
                    item.Init(att1.Text, att1.ValueString, att2.ValueString);
                    UITools.AddChild(go, m_propPos[m_Index]);
                    item.AddEffect(page);
                    m_propPos[m_Index].SetActive(false);
                }
                m_Index++;
            }

            // With more than one row, the line tweens and the continue area are moved lower to
            // make room.
            if (m_Index > 1)
            {
                ResetLinePostion();
            }

            for (int i = 0; i < m_propPos.Length; i++)
            {
                Transform trans = m_propPos[i].transform;
                // Every slot, filled or not, gets a fade from alpha 0 to 1 that starts after 0.3 s
                // and lasts 0.2 s.
                TweenAlpha tw = trans.gameObject.AddComponent<TweenAlpha>();
                tw.delay = 0.3f;
                tw.from = 0;
                tw.to = 1;
                tw.duration = 0.2f;
                tw.ResetToBeginning();
            }
        }

        //初始化图标相关
        private void InitIcons()
        {
            // Each icon is built only when its anchor widget is assigned, with its name shown
            // below at 0.8 scale.
            if (m_preIcon != null)
            {
                EquipIcon preIcon = IconFact.CreateEquipIcon(m_preEquip);
                preIcon.BottomName();
                UITools.AddChildAutoDepth(preIcon.gameObject, m_preIcon);
                preIcon.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                SetEquipName(m_preName, m_preEquip);
            }

            if (m_curIcon)
            {
                EquipIcon curIcon = IconFact.CreateEquipIcon(m_curEquip);
                curIcon.BottomName();
                UITools.AddChildAutoDepth(curIcon.gameObject, m_curIcon);
                curIcon.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                SetEquipName(m_curName, m_curEquip);
            }
        }

        /// <summary>
        /// Same naming rule as on the star-up page: quality 0 shows the bare name, any other
        /// quality is appended after a plus sign, e.g. +2, all inside a quality color tag.
        /// </summary>
        void SetEquipName(UILabel lb, Equip equip)
        {
            if (equip.QualityId == 0)
            {
                lb.text = string.Format("[{0}]{1}[-]", UICommon.GetEquipNameColor(equip.QualityId), equip.GetName());
            }
            else
            {
                lb.text = string.Format("[{0}]{1}[-]", UICommon.GetEquipNameColor(equip.QualityId), equip.GetName() + "+" + equip.QualityId);
            }

        }

        /// <summary>
        /// 重置线的位置
        /// </summary>
        public void ResetLinePostion()
        {
            // Target offsets: the bottom line tweens to -137, the second middle line to -107, and
            // the continue area sits at -183.
            TweenPosition bottomLine = m_bottomLine.GetComponent<TweenPosition>();
            if (bottomLine)
            {
                bottomLine.from = Vector3.zero;
                bottomLine.to = new Vector3(0, -137, 0);
            }

            TweenPosition midLine = m_mideLines[1].GetComponent<TweenPosition>();
            if (midLine)
            {
                midLine.from = Vector3.zero;
                midLine.to = new Vector3(0, -107, 0);
            }

            m_ClickObj.transform.localPosition = new Vector3(0, -183, 0);
        }

        public void OnOkBtn()
        {
            Close();
        }
        #endregion

        #region 有序动画

        /// <summary>
        /// 上线显示后
        /// </summary>
        public void AfterTopLineShow()
        {
            StartCoroutine(InnerContentAnim());
        }

        /// <summary>
        /// Timeline: the particle and flash effects start at once, the star-up effect follows after
        /// 0.3 s, the middle lines after another 0.25 s and the rows after another 0.25 s.
        /// </summary>
        IEnumerator InnerContentAnim()
        {
            //播放金可粒子效果，中间耀眼的效果
            m_particlePos.SetActive(true);
            m_EquipEffect.SetActive(true);
            yield return new WaitForSeconds(0.3f);
            GameObject go = UITools.CreatEffect("zhuangbeishengxing");
            UITools.AddChildSafe(go, m_CurEquipEffect);
            go.gameObject.SetActive(true);
            //中间横线出现
            yield return new WaitForSeconds(0.25f);

            foreach (GameObject go1 in m_mideLines)
            {
                go1.gameObject.SetActive(true);
            }

            //播放属性
            yield return new WaitForSeconds(0.25f);
            for (int i = 0; i < m_propPos.Length; i++)
            {
                if (i < m_Index)
                {
                    StartCoroutine(AttCellShow(i));
                }
            }

            // AttCellShow delays row i by i × 0.05 s, so the last row appears at (m_Index − 1) ×
            // 0.05 s and the continue area 0.05 s after it; with 3 rows, rows appear at 0, 0.05
            // and 0.10 s and continue at 0.15 s.
            yield return new WaitForSeconds(0.05f + (m_Index-1) * 0.05f);
            //显示继续按钮
            m_ClickObj.SetActive(true);
        }

        //属性显示
        IEnumerator AttCellShow(int i)
        {
            float time = i * 0.05f;
            yield return new WaitForSeconds(time);

            m_propPos[i].SetActive(true);
        }
        #endregion

        #endregion

        /// <summary>
        /// Chooses the title effect in InitTitleEffect.
        /// </summary>
        public enum Type
        {
            Equip_StarUp,
            Equip_QualityUp  
        }
    }
}
