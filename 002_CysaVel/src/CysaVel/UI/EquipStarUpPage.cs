/*
 * Shows an equipment piece's current star level beside a preview of the next star, along with the
 * materials that step costs and the star relations it can unlock, and it sends the star-up
 * request. DoOpen reads hero and equip ids from the page options, finds the equip and passes it to
 * Init. RefreshInfo then rebuilds every section from m_CurEquip, clearing the old icons and cells
 * first. A successful star-up callback makes the previewed next-star equip current, opens the
 * success page and refreshes again. Closing the star-down page hands back its changed equip the
 * same way, and SaveOption writes the ids back so a reopened page finds the same equip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


namespace CysaVel.UI
{
    public class EquipStarUpPage : UIPage
    {
        //当前升星
        public UIWidget m_CurrentPartUnit;
        //升星
        public UIWidget m_NextPartUnit;
        //当前星位置
        public GameObject[] m_CurrentPos;
        //升星星位置
        public GameObject[] m_NextPos;
        public UILabel m_CurrentName;
        public UILabel m_NextName;

        public GameObject m_costLackLbPref;

        //属性关系
        public UILabel m_RelationTitleLb;
        public GameObject[] m_RelationInfos;
        public UILabel m_NoRelationDesLb;
        //降星星
        public UIButton m_StarDownBtn;
        public UISprite m_StarDownBtnGray;
        //材料
        public GameObject m_StarUpMaterialObj;
        public UILabel m_StarUpMaterialLb;
        public UIGrid m_CostGoodsGrid;
        //可升星
        public UISprite m_MaxStarUpDes;
        public UIButton m_StarUpBtn;
        public UILabel m_StarUpBtnLb;
        public UISprite m_IsMaxStarUpDesBg;
        public UILabel m_IsMaxStarUpDesLb;
        //节点
        public GameObject m_NotMaxEquipBlock;
        public GameObject m_MaxEquipBlock;

        //背影特效位置
        public GameObject m_BgEffect;

        //补丁：本be的关系没数据
        public UIWidget m_scrollDrag;

        /// <summary>
        /// Equip shown on the left and the basis that every refresh method reads from; it is
        /// replaced after a star-up or a star-down.
        /// </summary>
        private Equip m_CurEquip;
        /// <summary>
        /// Preview of m_CurEquip one star higher, set by RefreshEquipIcon; it is null when no
        /// higher star exists, and it becomes m_CurEquip after a successful star-up.
        /// </summary>
        private Equip m_NextEquip;
        /// <summary>
        /// Hero's base fight power captured just before the star-up request, so the callback can
        /// show the before and after values.
        /// </summary>
        private int m_BefFightPower;
        //没升级前，星满的标志
        private bool m_IsMaxStar;


        protected override void DoOpen()
        {
            base.DoOpen();
            //标志页面没初始化完成，播放动画会被打断
            PageIsDone = false;

            m_StarUpMaterialLb.text = LanguageManager.Instance.GetText("zhenRong", "equipStarUpCost");
            m_StarUpBtnLb.text = LanguageManager.Instance.GetText("zhenRong", "equipStarUp");
            m_IsMaxStarUpDesLb.text = LanguageManager.Instance.GetText("zhenRong", "equipHasMaxStar");

            // A missing option key leaves its id at 0, and a non-numeric value makes int.Parse
            // throw; if no equip matches, Init is skipped and PageIsDone stays false.
            int heroid = 0;
            int equipid = 0;

            if (m_options.ContainsKey("heroid"))
            {
                heroid = int.Parse(m_options["heroid"]);
            }

            if (m_options.ContainsKey("equipid"))
            {
                equipid = int.Parse(m_options["equipid"]);
            }

            Equip equip = EquipManager.Instance.GetEquipForId(heroid, equipid);
            if (equip != null)
            {
                Init(equip);
            }
        }

        //接收覆盖本页的页面的消息
        //1.目前，接收部件详细界面，部件详细界面没有被其他界面覆盖情况
        public override void OnCoverPageRemove(UIPage coverPage)
        {
            base.OnCoverPageRemove(coverPage);

            //只处理部件详细界面
            if (coverPage.Name == "ZhenRong/EquipStarDownPage")
            {
                // The star-down page's ReturnEquip replaces the current equip, the page is
                // rebuilt, and the ids are saved so a reopen shows the changed equip.
                EquipStarDownPage page = coverPage as EquipStarDownPage;
                //装备星变了
                m_CurEquip = page.ReturnEquip;
                RefreshInfo();
                SaveOption(m_CurEquip);
            }
        }

        /// <summary>
        /// PageIsDone becomes true only here, after RefreshInfo has built every section for the
        /// given equip.
        /// </summary>
        public void Init(Equip equip)
        {
            m_CurEquip = equip;
            RefreshInfo();
            //页面初始化完毕
            PageIsDone = true;
        }

        //刷新显示
        void RefreshInfo()
        {
            //可能一开始就满星了
            //包含了1转90星这种情况
            m_IsMaxStar = m_CurEquip.StarId >= m_CurEquip.GetMaxStar();
            //刷新下降星按钮颜色
            if (m_CurEquip.StarId > 0)
            {
                // The active star-down button shows only when there is a star to remove; at star 0
                // the gray sprite takes its place.
                m_StarDownBtn.gameObject.SetActive(true);
                m_StarDownBtnGray.gameObject.SetActive(false);
            }
            else
            {
                m_StarDownBtn.gameObject.SetActive(false);
                m_StarDownBtnGray.gameObject.SetActive(true);
            }

            // Order matters: old icons and cells are removed first, and RefreshEquipIcon must run
            // before SetEquipAtr because it sets m_NextEquip, which the second SetEquipAtr call
            // reads; RefreshCostGoods relies on m_IsMaxStar computed above.
            CleanProfebItem();
            RefreshEquipIcon();
            RefreshCostGoods();
            RefreshRelation();

            // At max star there is no next-star preview, so the attribute slots stay empty after
            // CleanProfebItem cleared them.
            if (!m_IsMaxStar)
            {
                SetEquipAtr(m_CurEquip, m_CurrentPos);
                SetEquipAtr(m_NextEquip, m_NextPos);
            }
        }

        /// <summary>
        /// Writes the name inside an NGUI color tag chosen by quality; quality 0 shows the bare
        /// name, and any other quality is appended, e.g. QualityId 3 gives the name followed by +3.
        /// </summary>
        void SetName(UILabel lb, Equip euqip)
        {
            if (euqip.QualityId == 0)
            {
                lb.text = string.Format("[{0}]{1}[-]", UICommon.GetEquipNameColor(euqip.QualityId), euqip.GetName());
            }
            else
            {
                lb.text = string.Format("[{0}]{1}[-]", UICommon.GetEquipNameColor(euqip.QualityId), euqip.GetName() + "+" + euqip.QualityId);
            }
        }

        //刷新装备信息
        void RefreshEquipIcon()
        {
            //下一星的装备
            m_NextEquip = EquipManager.Instance.GenerateEquipNextStar(m_CurEquip);
            //没有满级
            if (m_NextEquip != null)
            {
                //状态条
                m_MaxEquipBlock.SetActive(false);
                m_NotMaxEquipBlock.SetActive(true);

                // Both icons are parented with automatic depth and scaled to 0.8; CleanProfebItem
                // is what removes them before the next refresh.
                EquipIcon equipIcon = IconFact.CreateEquipIcon(m_CurEquip);
                equipIcon.ShowOutterStar = true;
                UITools.AddChildAutoDepth(equipIcon.gameObject, m_CurrentPartUnit);
                equipIcon.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                //比较特别
                EquipIcon equipIconB = IconFact.CreateEquipIcon(m_NextEquip);
                equipIconB.ShowOutterStar = true;
                UITools.AddChildAutoDepth(equipIconB.gameObject, m_NextPartUnit);
                equipIconB.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                //根据颜色等级决定
                SetName(m_CurrentName,m_CurEquip);
                SetName(m_NextName,m_NextEquip);
            }
            else//满级
            {
                //状态条
                m_NotMaxEquipBlock.SetActive(false);
                m_MaxEquipBlock.SetActive(true);

                // At max star the comparison block is swapped for a single summary of the current
                // equip.
                m_MaxEquipBlock.GetComponent<EquipBriefAttShow>().Init(m_CurEquip);
            }

        }

        //设置装备的属性
        void SetEquipAtr(Equip equip, GameObject[] pos)
        {
            // Scans the first 32 attribute enum values and keeps those with a positive value, in
            // enum order; each kept attribute fills the next free slot in pos.
            List<Attribute> list = new List<Attribute>();

            for (int i = 0; i < 32; i++)
            {
                if (equip.GetAttribute((AttributeEnum)i).Value > 0)
                {
                    list.Add(equip.GetAttribute((AttributeEnum)i));
                }
            }

            // omit counts the extra slots taken by blend attributes: a blend with a positive
            // ExtraValue first fills one slot with its extra part, then its main value goes into
            // the next slot. For example, the list [blend with extra 5, plain] puts +5 in pos[0],
            // the blend value in pos[1] and the plain attribute in pos[2].
            int omit = 0;
            for (int i = 0; i < list.Count; i++)
            {
                //如果是混合属性，且不为0  
                if (list[i].ValueType == AttributeValueEnum.Blend && list[i].ExtraValue > 0)
                {
                    pos[i + omit].gameObject.SetActive(true);
                    Attribute att1 = list[i];
                    GameObject go1 = UITools.CreatObj("UI/Pages/ZhenRong/EquipAttCell");
                    go1.GetComponent<EquipAttCell>().Init(att1.Text, " +" + att1.ExtraValue);
                    UITools.AddChild(go1, pos[i + omit]);
                    omit++;
                }

                pos[i + omit].gameObject.SetActive(true);
                Attribute att = list[i];
                GameObject go = UITools.CreatObj("UI/Pages/ZhenRong/EquipAttCell");
                go.GetComponent<EquipAttCell>().Init(att.Text, " +" + att.ValueString);
                UITools.AddChild(go, pos[i + omit]);
            }
        }

        //刷新星缘
        void RefreshRelation()
        {

            // All relation slots are hidden first so entries from a previous equip do not stay
            // visible.
            for (int i = 0; i < m_RelationInfos.Length; i++)
            {
                m_RelationInfos[i].gameObject.SetActive(false);
            }

            // With no relations, a fixed title and description take the slots' place and the
            // method stops.
            List<YuanFen> list = m_CurEquip.GetStarUpYuanFen();
            if (list.Count <= 0)
            {
                m_RelationTitleLb.text = LanguageManager.Instance.GetText("zhenRong", "equipStarUpAddAttrValue");
                m_NoRelationDesLb.text = LanguageManager.Instance.GetText("zhenRong", "equipStarUpAddAttrDes");
                m_NoRelationDesLb.gameObject.SetActive(true);
                return;
            }

            m_RelationTitleLb.text = LanguageManager.Instance.GetText("zhenRong", "equipStarUpCanActive");
            m_NoRelationDesLb.gameObject.SetActive(false);
            // Dragging is enabled only when there are at least two relation entries.
            m_scrollDrag.enabled = list.Count >= 2;

            for (int i = 0; i < list.Count; i++)
            {
                // Relations beyond the slot count are not shown; e.g. four relations with three
                // slots show only the first three.
                if (i < m_RelationInfos.Length)
                {
                    UILabel lb1 = m_RelationInfos[i].transform.FindChild("RelationNameLb").gameObject.GetComponent<UILabel>();
                    lb1.text = list[i].Name
                        + LanguageManager.Instance.GetText("symbol", ":");

                    UILabel lb3 = m_RelationInfos[i].transform.FindChild("title").gameObject.GetComponent<UILabel>();
                    // Each slot's own title gets the same text as the page title.
                    m_RelationTitleLb.text = lb3.text = LanguageManager.Instance.GetText("zhenRong", "equipStarUpCanActive");
                    UILabel lb2 = m_RelationInfos[i].transform.FindChild("RelationDesLb").gameObject.GetComponent<UILabel>();
                    lb2.text = list[i].Desc;

                    m_RelationInfos[i].gameObject.SetActive(true);
                }
            }
        }

        //刷新push材料
        void RefreshCostGoods()
        {
            //不是满级
            if (!m_IsMaxStar)
            {
                // Below max star the max-star notice is hidden and the material row and star-up
                // button are shown; the costs are those for StarId + 1, the star being bought.
                m_IsMaxStarUpDesBg.gameObject.SetActive(false);
                m_IsMaxStarUpDesLb.gameObject.SetActive(false);

                m_StarUpMaterialObj.SetActive(true);
                m_StarUpBtn.gameObject.SetActive(true);
                //材料
                List<DictPartUnitStarUp.Model> list = m_CurEquip.GetStarUpCost(m_CurEquip.StarId + 1);
                for (int i = 0; i < list.Count; i++)
                {
                    GoodsIcon goodsIcon;
                    // A material the player holds fewer of than required gets a click handler and
                    // a "not enough" label placed 70 units under its icon; a sufficient material
                    // gets an icon without the handler.
                    if (GoodsManager.Instance.GetGoodsNum(list[i].obj) < list[i].num)
                    {
                        goodsIcon = IconFact.CreateGoodsIcon(list[i].obj, OnClickGoods);
                        GameObject itemLackObj = UITools.CreatObj(m_costLackLbPref);
                        UITools.AddChild(itemLackObj, goodsIcon.gameObject);
                        itemLackObj.GetComponent<UILabel>().text = "( " +LanguageManager.Instance.GetText("common", "noenough") + " )";
                        itemLackObj.transform.localPosition = new Vector3(itemLackObj.transform.localPosition.x,
                            itemLackObj.transform.localPosition.y - 70, itemLackObj.transform.localPosition.z);
                    }
                    else
                    {
                        goodsIcon = IconFact.CreateGoodsIcon(list[i].obj);
                    }

                    UITools.AddChild(goodsIcon.gameObject, m_CostGoodsGrid.gameObject);
                    UITools.SetDepth(goodsIcon.gameObject, m_StarUpMaterialLb.depth);
                    goodsIcon.SetNumAndNeedNum_Sync(list[i].num);
                    goodsIcon.SetIconScale(0.8f, 0.8f, 0.8f);
                    goodsIcon.SetShowGetInfo(true, list[i].num);
                }
                // The grid is enabled and repositioned once after all icons are added, so they are
                // laid out in a single pass.
                m_CostGoodsGrid.enabled = true;
                m_CostGoodsGrid.Reposition();
            }
            else
            {
                // At max star the notice shows, and neither the materials nor the star-up button
                // are offered.
                m_IsMaxStarUpDesLb.gameObject.SetActive(true);
                m_StarUpMaterialObj.SetActive(false);
                m_StarUpBtn.gameObject.SetActive(false);
            }
        }

        //升级部件
        public void OnEquipStarUp()
        {
            //材料
            List<DictPartUnitStarUp.Model> list = m_CurEquip.GetStarUpCost(m_CurEquip.StarId + 1);
            // The same StarId + 1 cost list is checked again here; if any material is short, only
            // a message box appears and no request is sent.
            if (Equip.CheckStarUpGoods(list))
            {
                // The power before the change is stored so StarUpCallBack can show the difference.
                m_BefFightPower = HeroManager.Instance.GetHero(m_CurEquip.HeroId).FightPower.BaseValue;

                EquipManager.Instance.StarUp(m_CurEquip, StarUpCallBack);
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "unGoods"));
            }
        }

        public void ShowStarUpEffect()
        {
            GameObject go = UITools.CreatEffect("zhuangbei_beijing");
            UITools.AddChildSafe(go, m_BgEffect);
        }

        //升星回调
        public void StarUpCallBack(int errorCode, Equip partUnit, object extraObj, object transObj)
        {
            // A nonzero errorCode leaves the page unchanged.
            if (errorCode == 0)
            {
                // On success, the previewed m_NextEquip becomes current and GenerateEquipPreStar
                // rebuilds the previous-star state for the success page. That page opens before
                // RefreshInfo computes a new preview, and the saved ids come from partUnit as
                // returned by the request.
                GameAudioMgr.Inst.Play("equipStarUp");
                //升级的部件
                m_CurEquip = m_NextEquip;
                //升级的材料
                Equip showEquip = EquipManager.Instance.GenerateEquipPreStar(m_NextEquip);
                //进度
                SaveOption(partUnit);
                //打开升级提示页
                OpenUpgradeSucPage(showEquip, m_NextEquip);
                
                //重新刷新信息
                RefreshInfo();

                // The hero is looked up again after the refresh, so the box compares the stored
                // power with the power after the star-up.
                BoxManager.intance.CreatPowerShowBox(m_BefFightPower, HeroManager.Instance.GetHero(m_CurEquip.HeroId).FightPower.BaseValue);
            }
        }

        //记录进度
        void SaveOption(Equip e)
        {
            // These are the keys DoOpen reads, so reopening the page restores this equip.
            SetOptionValue("heroid", e.HeroId.ToString());
            SetOptionValue("equipid", e.Id.ToString());
        }

        //打开升级
        void OpenUpgradeSucPage(Equip preEquip, Equip curEquip)
        {
            // The success page receives the previous and new equip; InitData is skipped if the
            // opened page is not an EquipUpgradeSucEffectPage.
            EquipUpgradeSucEffectPage page = UIPageManager.Instance.OpenPage("ZhenRong/EquipUpgradeSucEffectPage", string.Empty, true) as EquipUpgradeSucEffectPage;
            if (page != null)
            {
                page.InitData(EquipUpgradeSucEffectPage.Type.Equip_StarUp, preEquip, curEquip);
            }
        }

        //降级部件
        public void OnEquipStarDown()
        {
            // Nothing happens at star 0; otherwise the star-down page opens on the current equip,
            // and OnCoverPageRemove picks up its result when it closes.
            if (m_CurEquip.StarId > 0)
            {
                EquipStarDownPage page = UIPageManager.Instance.OpenPage("ZhenRong/EquipStarDownPage", string.Empty, true) as EquipStarDownPage;
                page.Init(m_CurEquip);
            }
        }

        /// <summary>
        /// Attached only to icons of lacking materials, this looks up how many of the clicked goods
        /// the next star needs, taking the first match, and passes 0 if the id is not in the cost
        /// list.
        /// </summary>
        public void OnClickGoods(int goodId, GoodsIcon goodIcon)
        {
            List<DictPartUnitStarUp.Model> list = m_CurEquip.GetStarUpCost(m_CurEquip.StarId + 1);
            int selectNeedNum = 0;
                //显示需要个数
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].obj == goodId)
                {
                    selectNeedNum = list[i].num;
                    break;
                }
            }
            UICommon.OpenGoodsGetInfoPage(goodId, selectNeedNum);
        }

        /// <summary>
        /// Clears what RefreshInfo creates: the equip icons, the cost icons and the attribute
        /// cells.
        /// </summary>
        private void CleanProfebItem()
        {
            //先手动删除所有图标
            for (int i = 0; i < m_CurrentPartUnit.transform.childCount; i++)
            {
                // A child carrying a UISprite is the slot's fixed empty-frame image and is kept;
                // other children are generated icons.
                Transform go = m_CurrentPartUnit.transform.GetChild(i);
                //如果是空图
                if (go.GetComponent<UISprite>())
                {
                    continue;
                }
                GameObject.DestroyImmediate(go.gameObject);
            }

            for (int i = 0; i < m_NextPartUnit.transform.childCount; i++)
            {
                Transform go = m_NextPartUnit.transform.GetChild(i);
                //如果是空图
                if (go.GetComponent<UISprite>())
                {
                    continue;
                }
                GameObject.DestroyImmediate(go.gameObject);
            }


            // DestroyImmediate removes the old cost icons at once, rather than at frame end, so
            // the grid Reposition in RefreshCostGoods lays out only the new ones.
            foreach (Transform go in m_CostGoodsGrid.GetChildList())
            {
                GameObject.DestroyImmediate(go.gameObject);
            }

            // Attribute slots lose their cells while the slot objects remain, and SetEquipAtr
            // reactivates the ones it fills.
            for (int i = 0; i < m_CurrentPos.Length; i++)
            {
                for (int j = 0; j < m_CurrentPos[i].transform.childCount; j++)
                {
                    Transform go = m_CurrentPos[i].transform.GetChild(j);
                    GameObject.DestroyImmediate(go.gameObject);
                }
            }
            for (int i = 0; i < m_NextPos.Length; i++)
            {
                for (int j = 0; j < m_NextPos[i].transform.childCount; j++)
                {
                    Transform go = m_NextPos[i].transform.GetChild(j);
                    GameObject.DestroyImmediate(go.gameObject);
                }
            }
        }
    }
}
