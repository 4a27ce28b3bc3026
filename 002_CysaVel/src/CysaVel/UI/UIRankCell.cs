/*
 * Displays one row of a ranking list in the UI and lets the row open a player's details when
 * clicked. Each public Init method takes one rank record, hides every direct child through
 * HideAllChildren, turns back on only the widgets its ranking needs, fills their text and
 * positions, and styles the rank badge with SetRankBgShow. The player-based Init methods store the
 * record's player in m_player, which the click request and the country reward lookup read later;
 * InitUnionRankInfo and InitCountryBattleKillsRankInfo store m_curRank (and the union one
 * m_countryType) for the gift buttons. A click runs the callback given to SetClickCallBack, then
 * requests the player's details over HTTP and opens the player info page from the reply.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CysaVel.PB;
using CysaVel;

namespace CysaVel.UI
{
    /// <summary>
    /// 排行條目數據
    /// </summary>
    public class UIRankCell : MonoBehaviour
    {
        // 條目背景
        public UISprite m_cellBg;
        // 排名背景
        public UISprite m_rankBg;
        // 排名
        public UILabel m_rankLb;
        // 玩家背景
        public GameObject m_playerIcon;
        // 武將頭像
        public UIWidget m_heroIcon;
        // 名字
        public UILabel m_playerName;
        // 聯盟
        public UILabel m_unionName;
        // 聯盟盟主
        public UILabel m_unionLeaderName;
        // 簡寫
        public UILabel m_playerTeamLv;
        // 數值背景
        public GameObject m_fightPowerObj;
        // 數值
        public UILabel m_fightPower;
        /// <summary>
        /// Kill count label, enabled by the field-kill and country-battle-kill rows, which write
        /// Number1 into it.
        /// </summary>
        public UILabel m_kills;
        // 禮包標記
        public UISprite m_rankGift;
        //連斬次數
        public UILabel m_conKills;
        //積分
        public UILabel m_point;
        //單次最大層數
        public UILabel m_maxLayer;
        //獲取武勳
        public UILabel m_getStar;
        //聯盟女帝
        public UILabel m_unionNvdiCount;
        //聯盟女帝次數
        public UILabel m_unionNvdiTimes;
        // 國家名稱圖片
        public UISprite m_countryNameSp;
        /// <summary>
        /// Container that InitFightPowerRankInfo moves m_fightPowerObj under; it is shown only by
        /// that method.
        /// </summary>
        public GameObject m_fightPowerTab;
        public List<UIWidget> m_heros;  //武將位置（用於放置）
        /// <summary>
        /// Receives its scroll view from AddScrollView so dragging on the row scrolls the list.
        /// </summary>
        public UIDragScrollView m_drag;
        /// <summary>
        /// Set by every Init method that takes a PlayerRankInfo; InitUnionRankInfo leaves it
        /// unchanged, so it keeps whatever player an earlier Init stored.
        /// </summary>
        private PreviewPlayerSimple m_player;
        /// <summary>
        /// Shown only by InitZhengBaRankInfo, which writes Number1 into it.
        /// </summary>
        public UILabel m_zhengBaShengChang;
        /// <summary>
        /// Shown only by InitZhengBaRankInfo, which writes Number2 into it.
        /// </summary>
        public UILabel m_zhengBaPoint;
        /// <summary>
        /// Filled as the out argument of GetRankReward inside GetCountryConditionSkillReward, then
        /// passed to the reward page by OnClickCountryKillRankReward.
        /// </summary>
        private string conditionRankRegion = string.Empty;

        /// <summary>
        /// When this is null, ClickCallBack does nothing, so no detail request is sent either.
        /// </summary>
        private Void_GameObject m_clickCallBack;

        /// <summary>
        /// Set only by InitUnionRankInfo and InitCountryBattleKillsRankInfo; the other Init methods
        /// leave the previous value.
        /// </summary>
        private int m_curRank;//當前玩家的排行榜
        /// <summary>
        /// Set only by InitUnionRankInfo, and read back by OnClickUnionRankGift when its gift is
        /// clicked.
        /// </summary>
        private int m_countryType;

        /// <summary>
        /// 初始化子節點
        /// </summary>
        void HideAllChildren()
        {
            // Iterating a Transform yields only its direct children; deeper descendants are hidden
            // with their parent but keep their own active flag.
            foreach (Transform child in transform)
            {
                child.gameObject.SetActive(false);
            }
            // 條目背景、排名背景為必要顯示物件
            m_cellBg.gameObject.SetActive(true);
            m_rankBg.gameObject.SetActive(true);
        }

        /// <summary>
        /// 設置玩家相關的訊息
        /// </summary>
        void ShowPlayerIconAndNameAndCountry()
        {
            // Shared by most player rows; it only enables these widgets, and each caller sets
            // their text, sprite and position afterwards.
            m_playerIcon.SetActive(true);
            m_playerName.gameObject.SetActive(true);
            m_countryNameSp.gameObject.SetActive(true);
            // Resizes the sprite to the native size of whatever sprite name it holds at this
            // moment.
            m_countryNameSp.MakePixelPerfect();
        }

        /// <summary>
        /// 初始化武將頭像
        /// </summary>
        /// <param name="hero">武將unit</param>
        void InitHeroIcon(Hero hero)
        {
            // A new icon is created on each call.
            HeroIcon heroIcon = IconFact.CreateHeroIcon(hero, null);
            // Clearing the holder's children first keeps a reused row from stacking a new icon
            // over the last one.
            UITools.CleanParentChlid(m_heroIcon.gameObject);
            UITools.AddChildAutoDepth(heroIcon.gameObject, m_heroIcon);
            heroIcon.SetSize(70, 70);
            heroIcon.ShowInnerStar = true;
            heroIcon.ShowLevel = true;            
        }

        /// <summary>
        /// 獲取國土圖標Sprite
        /// </summary>
        string GetCountryNameSp(DictCountryEnum type)
        {
            // Any country value other than Jin or Qi falls through the switch and returns the
            // empty string.
            string name = string.Empty;
            switch (type)
            {
                case DictCountryEnum.Jin:
                    name = "liaotian_txt_jinguo";
                    break;
                case DictCountryEnum.Qi:
                    name = "liaotian_txt_jiguo";
                    break;
            }
            return name;
        }

        /// <summary>
        /// 設置奇偶底
        /// </summary>
        /// <param name="rank">名次</param>
        void SetRankBgShow(int rank)
        {
            // Odd ranks get the striped background and even ranks none, e.g. rank 4 gives 4 % 2 =
            // 0 and an empty sprite; a negative odd rank gives -1, matches neither case and keeps
            // the earlier sprite.
            switch (rank % 2)
            {
                case 0:
                    m_cellBg.spriteName = string.Empty;
                    break;

                case 1:
                    m_cellBg.spriteName = "liaotian_imgfengedi1";
                    break;
            }

            // Ranks 1 to 3 use their own badge sprites and hide the number label; every other
            // value, including 0 or negatives, gets the plain badge with the rank written as text.
            switch (rank)
            {
                case 1:
                    m_rankBg.spriteName = "liaotian_img_1";
                    m_rankLb.gameObject.SetActive(false);
                    break;

                case 2:
                    m_rankBg.spriteName = "liaotian_img_2";
                    m_rankLb.gameObject.SetActive(false);
                    break;

                case 3:
                    m_rankBg.spriteName = "liaotian_img_3";
                    m_rankLb.gameObject.SetActive(false);
                    break;

                default:
                    m_rankBg.spriteName = "pu_img_xiaotubiao_2";
                    m_rankLb.text = rank.ToString();
                    m_rankLb.gameObject.SetActive(true);
                    break;

            }

            // Runs after the sprite name is chosen so the badge takes that sprite's native size.
            m_rankBg.MakePixelPerfect();
        }

        /// <summary>
        /// 設置拖動響應參數
        /// </summary>
        /// <param name="scroll">滾動視圖對象</param>
        public void AddScrollView(UIScrollView scroll)
        {
            // Both must be non-null; otherwise the drag component keeps the scroll view it had.
            if (null != m_drag && null != scroll)
            {
                m_drag.scrollView = scroll;
            }
        }

        /// <summary>
        /// 刷新主城排行榜條目
        /// </summary>
        public void InitTeamLevelRankInfo(PlayerRankInfo info)
        {
            // Stored before anything else so a later click or reward lookup sees this row's
            // player.
            m_player = info.CurPlayer;
            HideAllChildren();
            ShowPlayerIconAndNameAndCountry();
            m_unionName.gameObject.SetActive(true);
            m_playerTeamLv.gameObject.SetActive(true);

            // The loop breaks after the first hero enumerated, so only one icon is shown; with no
            // heroes InitHeroIcon never runs and m_heroIcon is left as it was.
            foreach (var hero in info.CurPlayer.Heros)
            {
                InitHeroIcon(hero.Value);
                break;
            }

            m_playerName.text = info.CurPlayer.Name;
            // Jin and Qi map to sprites; other countries get an empty sprite name.
            m_countryNameSp.spriteName = GetCountryNameSp(m_player.MyCountryInfo.CountryType);

            // These offsets are rewritten on every Init because a reused row may have been laid
            // out by a different ranking.
            m_countryNameSp.transform.localPosition = new Vector3(6f, 0, 0);
            m_playerName.transform.localPosition = new Vector3(-186f, 0, 0);
            m_unionName.transform.localPosition = new Vector3(150f, 0, 0);

            // Only an exactly empty union name is swapped for the localized no-union text; any
            // other value is shown as it is.
            m_unionName.text = (info.CurPlayer.UnionName != string.Empty) ? info.CurPlayer.UnionName : LanguageManager.Instance.GetText("rank", "haveNoUnion");
            // The localized level word is joined directly to the number, e.g. that text followed
            // by 35 for a level 35 player.
            m_playerTeamLv.text = LanguageManager.Instance.GetText("common", "level") + info.CurPlayer.Level.ToString();
            SetRankBgShow(info.Rank);
        }

        /// <summary>
        /// 刷新戰力排行榜條目
        /// </summary>
        public void InitFightPowerRankInfo(PlayerRankInfo info)
        {
            // Unlike most player rows, this one skips ShowPlayerIconAndNameAndCountry and the
            // single hero icon, and shows a row of hero slots instead.
            m_player = info.CurPlayer;
            HideAllChildren();

            m_countryNameSp.gameObject.SetActive(true);
            m_playerName.gameObject.SetActive(true);
            m_playerName.transform.localPosition = new Vector3(-262, 0, 0);
            // Moves the value object under the tab and zeroes its local position; the other Init
            // methods enable m_fightPowerObj without moving it back.
            m_fightPowerObj.transform.parent = m_fightPowerTab.transform;
            m_fightPowerObj.transform.localPosition = Vector3.zero;
            m_fightPowerObj.SetActive(true);
            m_fightPowerTab.gameObject.SetActive(true);

            m_countryNameSp.spriteName = GetCountryNameSp(m_player.MyCountryInfo.CountryType);

            m_countryNameSp.transform.localPosition = new Vector3(-58f, 0f, 0f);

            m_playerName.text = info.CurPlayer.Name;
            // Number1 of the record is the shown value here, not CurPlayer.FightPower.
            m_fightPower.text = info.Number1.ToString();

            // Heroes fill m_heros slots in enumeration order until the slots run out, e.g. five
            // heroes and three slots show the first three and ignore the rest.
            var heroes = info.CurPlayer.Heros;
            int index = 0;
            foreach (var hero in heroes)
            {
                if (index >= m_heros.Count)
                {
                    break;
                }
                HeroIcon heroIcon = IconFact.CreateHeroIcon(hero.Value, null);
                // Slots are not cleared before adding, and each slot is enabled only when a hero
                // is placed in it.
                UITools.AddChildAutoDepth(heroIcon.gameObject, m_heros[index]);
                m_heros[index].gameObject.SetActive(true);
                heroIcon.SetSize(70, 70);
                heroIcon.ShowInnerStar = true;
                heroIcon.ShowLevel = true;
                index++;
            }

            SetRankBgShow(info.Rank);
        }

        /// <summary>
        /// 刷新星位排行榜條目
        /// </summary>
        public void InitStarRankInfo(PlayerRankInfo info)
        {
            // Number1 of the record is written to the m_getStar label.
            m_player = info.CurPlayer;
            HideAllChildren();
            ShowPlayerIconAndNameAndCountry();
            m_unionName.gameObject.SetActive(true);
            m_getStar.gameObject.SetActive(true);

            foreach (var hero in info.CurPlayer.Heros)
            {
                InitHeroIcon(hero.Value);
                break;
            }

            m_unionName.text = (info.CurPlayer.UnionName != string.Empty) ? info.CurPlayer.UnionName : LanguageManager.Instance.GetText("rank", "haveNoUnion");
            m_getStar.text = info.Number1.ToString();
            m_playerName.text = info.CurPlayer.Name;
            m_countryNameSp.spriteName = GetCountryNameSp(m_player.MyCountryInfo.CountryType);

            m_countryNameSp.transform.localPosition = new Vector3(6f, 0f, 0f);
            m_playerName.transform.localPosition = new Vector3(-186f, 0f, 0f);
            m_unionName.transform.localPosition = new Vector3(150f, 0f, 0f);

            SetRankBgShow(info.Rank);
        }

        /// <summary>
        /// 刷新比武排行榜條目
        /// </summary>
        public void InitArenaRankInfo(PlayerRankInfo info)
        {
            // The value shown here comes from CurPlayer.FightPower rather than from Number1.
            m_player = info.CurPlayer;
            HideAllChildren();
            ShowPlayerIconAndNameAndCountry();
            m_unionName.gameObject.SetActive(true);
            m_fightPowerObj.SetActive(true);
            m_fightPower.gameObject.SetActive(true);

            foreach (var hero in info.CurPlayer.Heros)
            {
                InitHeroIcon(hero.Value);
                break;
            }

            m_playerName.text = info.CurPlayer.Name;
            m_unionName.text = m_unionName.text = (info.CurPlayer.UnionName != string.Empty) ? info.CurPlayer.UnionName : LanguageManager.Instance.GetText("rank", "haveNoUnion");
            // Written as a plain integer string, with no shortening.
            m_fightPower.text = info.CurPlayer.FightPower.ToString();
            m_countryNameSp.spriteName = GetCountryNameSp(m_player.MyCountryInfo.CountryType);

            m_countryNameSp.transform.localPosition = new Vector3(6f, 0f, 0f);
            m_playerName.transform.localPosition = new Vector3(-186f, 0f, 0f);
            m_unionName.transform.localPosition = new Vector3(150f, 0f, 0f);
            SetRankBgShow(info.Rank);
        }

        /// <summary>
        /// 刷新冲关关卡排行榜条目
        /// </summary>
        public void InitBreakThroughRankInfo(PlayerRankInfo info)
        {
            // No union label is enabled here; Number1 goes to m_point and Number2 to m_maxLayer.
            m_player = info.CurPlayer;
            HideAllChildren();
            ShowPlayerIconAndNameAndCountry();
            m_point.gameObject.SetActive(true);
            m_maxLayer.gameObject.SetActive(true);

            foreach (var hero in info.CurPlayer.Heros)
            {
                InitHeroIcon(hero.Value);
                break;
            }

            m_countryNameSp.transform.localPosition = new Vector3(6f, 0f, 0f);
            m_playerName.transform.localPosition = new Vector3(-186f, 0f, 0f);

            m_playerName.text = info.CurPlayer.Name;
            m_countryNameSp.spriteName = GetCountryNameSp(m_player.MyCountryInfo.CountryType);
            m_point.text = info.Number1.ToString();
            m_maxLayer.text = info.Number2.ToString();
            SetRankBgShow(info.Rank);
        }

        /// <summary>
        /// 收集英靈排行榜
        /// </summary>
        public void InitHeroGatherRankInfo(PlayerRankInfo info)
        {
            // Fills the same widgets in the same way as InitArenaRankInfo, showing
            // CurPlayer.FightPower.
            m_player = info.CurPlayer;
            HideAllChildren();
            ShowPlayerIconAndNameAndCountry();
            m_unionName.gameObject.SetActive(true);
            m_fightPowerObj.SetActive(true);
            m_fightPower.gameObject.SetActive(true);

            foreach (var hero in info.CurPlayer.Heros)
            {
                InitHeroIcon(hero.Value);
                break;
            }

            m_playerName.text = info.CurPlayer.Name;
            m_unionName.text = m_unionName.text = (info.CurPlayer.UnionName != string.Empty) ? info.CurPlayer.UnionName : LanguageManager.Instance.GetText("rank", "haveNoUnion");
            m_fightPower.text = info.CurPlayer.FightPower.ToString();
            m_countryNameSp.spriteName = GetCountryNameSp(m_player.MyCountryInfo.CountryType);

            m_countryNameSp.transform.localPosition = new Vector3(6f, 0f, 0f);
            m_playerName.transform.localPosition = new Vector3(-186f, 0f, 0f);
            m_unionName.transform.localPosition = new Vector3(150f, 0f, 0f);
            SetRankBgShow(info.Rank);
        }

        /// <summary>
        /// 刷新野外殺敵排行榜條目
        /// </summary>
        public void InitYeWaiShaDiRankInfo(PlayerRankInfo info)
        {
            // Number1 of the record is written to the kill label.
            m_player = info.CurPlayer;
            HideAllChildren();
            ShowPlayerIconAndNameAndCountry();
            m_unionName.gameObject.SetActive(true);
            m_kills.gameObject.SetActive(true);

            
            foreach (var hero in info.CurPlayer.Heros)
            {
                InitHeroIcon(hero.Value);
                break;
            }


            m_playerName.text = info.CurPlayer.Name;
            m_unionName.text = m_unionName.text = (info.CurPlayer.UnionName != string.Empty) ? info.CurPlayer.UnionName : LanguageManager.Instance.GetText("rank", "haveNoUnion");
            m_countryNameSp.spriteName = GetCountryNameSp(m_player.MyCountryInfo.CountryType);

            m_countryNameSp.transform.localPosition = new Vector3(6f, 0f, 0f);
            m_playerName.transform.localPosition = new Vector3(-186f, 0f, 0f);
            m_unionName.transform.localPosition = new Vector3(150f, 0f, 0f);

            m_kills.text = info.Number1.ToString();
            
            SetRankBgShow(info.Rank);
        }

        /// <summary>
        /// 刷新聯盟排行榜條目
        /// </summary>
        public void InitUnionRankInfo(UnionRankInfo info,int countryType)
        {
            // Stored so OnClickUnionRankGift can repeat the same reward lookup later; m_player is
            // not touched by this method.
            m_countryType = countryType;
            HideAllChildren();
            m_countryNameSp.gameObject.SetActive(true);
            m_unionLeaderName.gameObject.SetActive(true);
            m_fightPowerObj.gameObject.SetActive(true);
            m_unionName.gameObject.SetActive(true);

            // Only Qi and Jin set a sprite; any other country value leaves the sprite name from
            // before.
            switch ((DictCountryEnum)info.CountryType)
            {
                case DictCountryEnum.Qi:
                    m_countryNameSp.spriteName = GetCountryNameSp(DictCountryEnum.Qi);
                    break;
                case DictCountryEnum.Jin:
                    m_countryNameSp.spriteName = GetCountryNameSp(DictCountryEnum.Jin);
                    break;
            }
            // Must be set before IsShowUnionRankGift runs, and again read when the gift is
            // clicked.
            m_curRank = info.Rank;
            m_unionName.text = info.UnionName;
            m_unionLeaderName.text = info.UnionLeaderName;
            // The number is passed through UICommon.ClampNumToFour before display instead of being
            // written in full.
            m_fightPower.text = UICommon.ClampNumToFour(info.FightPower);

            m_countryNameSp.transform.localPosition = new Vector3(0f, 0f, 0f);
            m_unionName.transform.localPosition = new Vector3(-170f, 0f, 0f);

            SetRankBgShow(info.Rank);
            // Shows the gift only when the union reward table has entries for this rank and
            // country.
            IsShowUnionRankGift(m_curRank, countryType);
        }

        /// <summary>
        /// 刷新每日幸运前三排行信息
        /// </summary>
        public void InitUnionLuckRankInfo(PlayerRankInfo info)
        {
            // Stores the player and shows only name, icon and two counters; the country name goes
            // into text instead of the sprite.
            m_player = info.CurPlayer;
            HideAllChildren();
            ShowPlayerIconAndNameAndCountry();

            // Called early here, unlike the other rows; it touches only the background, badge and
            // rank label, so the order does not matter.
            SetRankBgShow(info.Rank);

            foreach (var hero in info.CurPlayer.Heros)
            {
                InitHeroIcon(hero.Value);
                break;
            }
            // The prefix uses NGUI color markup, [rrggbb] to open and [-] to close; countries
            // other than Qi and Jin get no prefix.
            string country = string.Empty;
            if (info.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Qi)
            {
                country = "[ffd870]【" + LanguageManager.Instance.GetText("rank", "countryQi") + "】[-]";
            }
            else if (info.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Jin)
            {
                country = "[8bc4ff]【" + LanguageManager.Instance.GetText("rank", "countryJin") + "】[-]";
            }

            m_playerName.text = info.CurPlayer.Name;            
            m_playerName.transform.localPosition = new Vector3(-186f, 0f, 0f);
            m_unionLeaderName.gameObject.SetActive(true);
            // White tint lets the inline color tags show their own colors unchanged.
            m_unionLeaderName.color = new Color(1f, 1f, 1f);
            m_unionLeaderName.text = country +"[e7d6a6]" + info.CurPlayer.UnionName + "[-]";
            m_unionLeaderName.transform.localPosition = new Vector3(25f, 0f, 0f);
            // Hidden again after the helper enabled it, because the country already appears as
            // text in m_unionLeaderName.
            m_countryNameSp.gameObject.SetActive(false);
            m_unionNvdiCount.gameObject.SetActive(true);
            // Number1 and Number2 of the record are written to the two counter labels.
            m_unionNvdiCount.text = info.Number1.ToString();
            m_unionNvdiTimes.gameObject.SetActive(true);
            m_unionNvdiTimes.text = info.Number2.ToString();
        }

        /// <summary>
        /// 刷新国战擊殺條目
        /// </summary>
        public void InitCountryBattleKillsRankInfo(PlayerRankInfo info,int countryType)
        {
            // Besides filling the row, this sets m_curRank and decides whether the country reward
            // gift is shown.
            m_player = info.CurPlayer; 
            HideAllChildren();
            ShowPlayerIconAndNameAndCountry();
            m_unionName.gameObject.SetActive(true);
            m_kills.gameObject.SetActive(true);

            foreach (var hero in info.CurPlayer.Heros)
            {
                InitHeroIcon(hero.Value);
                break;
            }


            m_playerName.text = info.CurPlayer.Name;
            m_unionName.text = (info.CurPlayer.UnionName != string.Empty) ? info.CurPlayer.UnionName : LanguageManager.Instance.GetText("rank", "haveNoUnion");
            m_kills.text = info.Number1.ToString();

            m_countryNameSp.spriteName = GetCountryNameSp(m_player.MyCountryInfo.CountryType);
            m_countryNameSp.transform.localPosition = new Vector3(6f, 0f, 0f);
            m_playerName.transform.localPosition = new Vector3(-186f, 0f, 0f);
            m_unionName.transform.localPosition = new Vector3(150f, 0f, 0f);

            SetRankBgShow(info.Rank);
            // Set after the badge is styled but before IsShowCountryRankGift, which reads it.
            m_curRank = info.Rank;
            IsShowCountryRankGift(countryType);
        }

        /// <summary>
        /// 刷新国战連斬條目
        /// </summary>
        public void InitCountryBattleKillConRankInfo(PlayerRankInfo info)
        {
            // Number1 of the record is written to the streak label m_conKills.
            m_player = info.CurPlayer;
            HideAllChildren();
            ShowPlayerIconAndNameAndCountry();
            m_unionName.gameObject.SetActive(true);
            m_conKills.gameObject.SetActive(true);

            foreach (var hero in info.CurPlayer.Heros)
            {
                InitHeroIcon(hero.Value);
                break;
            }

            m_playerName.text = info.CurPlayer.Name;
            m_unionName.text = (info.CurPlayer.UnionName != string.Empty) ? info.CurPlayer.UnionName : LanguageManager.Instance.GetText("rank", "haveNoUnion");
            m_conKills.text = info.Number1.ToString();
            m_countryNameSp.spriteName = GetCountryNameSp(m_player.MyCountryInfo.CountryType);

            m_countryNameSp.transform.localPosition = new Vector3(6f, 0f, 0f);
            m_playerName.transform.localPosition = new Vector3(-186f, 0f, 0f);
            m_unionName.transform.localPosition = new Vector3(150f, 0f, 0f);
            SetRankBgShow(info.Rank);
        }

        /// <summary>
        /// 正霸赢得排行榜
        /// </summary>
        public void InitZhengBaRankInfo(PlayerRankInfo info)
        {
            // Number1 goes to m_zhengBaShengChang and Number2 to m_zhengBaPoint; no union label is
            // enabled.
            m_player = info.CurPlayer;
            HideAllChildren();
            ShowPlayerIconAndNameAndCountry();

            // 要新增顯示的label
            m_zhengBaShengChang.gameObject.SetActive(true);
            m_zhengBaPoint.gameObject.SetActive(true);

            foreach (var hero in info.CurPlayer.Heros)
            {
                InitHeroIcon(hero.Value);
                break;
            }

            m_playerName.text = info.CurPlayer.Name;
            m_countryNameSp.spriteName = GetCountryNameSp(m_player.MyCountryInfo.CountryType);

            m_countryNameSp.transform.localPosition = new Vector3(6f, 0f, 0f);
            m_playerName.transform.localPosition = new Vector3(-186f, 0f, 0f);
            // The union label is positioned though this row leaves it hidden.
            m_unionName.transform.localPosition = new Vector3(150f, 0f, 0f);

            m_zhengBaShengChang.text = info.Number1.ToString();
            m_zhengBaPoint.text = info.Number2.ToString();

            SetRankBgShow(info.Rank);
        }

        /// <summary>
        /// 設置點擊回調
        /// </summary>
        public void SetClickCallBack(Void_GameObject callBack)
        {
            // Must be called before clicks matter, since ClickCallBack sends nothing while this is
            // null.
            m_clickCallBack = callBack;
        }

        /// <summary>
        /// 點擊回調
        /// </summary>
        public void ClickCallBack()
        {
            // The external callback runs first, then the detail request goes out; both are skipped
            // without a callback.
            if (null != m_clickCallBack)
            {
                m_clickCallBack(gameObject);
                onClickPlayerInfo();
            }
        }

        // 按鈕回調
        public void OnClickCell()
        {
            // Entry point for the row's button; it only forwards to ClickCallBack.
            ClickCallBack();
        }

        /// <summary>
        /// 點擊任意區域，彈出玩家信息界面
        /// </summary>
        private void onClickPlayerInfo()
        {
            // Shows the page only after the server replies, through
            // SendGetPlayerDetailInfoMessage.
            SendGetPlayerDetailInfoMessage();
        }

        /// <summary>
        /// 發送獲取玩家信息請求
        /// </summary>
        private void SendGetPlayerDetailInfoMessage()
        {
            CysaVel.PB.CSGetPlayerDetailInfoMessage sendMessage = new CysaVel.PB.CSGetPlayerDetailInfoMessage();
            // Reads m_player, so a player-based Init must have run on this row before the click.
            sendMessage.playerId = m_player.Uid;

            // The reply is routed to ReceiveGetPlayerDetailInfoMessage.
            NetManager.Instance.SendHttp(OpDefine.CSGetPlayerDetailInfoMessage, sendMessage, ReceiveGetPlayerDetailInfoMessage,null,true,true,2);
        }

        /// <summary>
        /// 獲取玩家信息回復
        /// </summary>
        private void ReceiveGetPlayerDetailInfoMessage(ReceivedPacket receiveData, bool bSuccess)
        {
            // A failed request is dropped with no message to the user.
            if(!bSuccess)
            {
                return;
            }

            // The body is cast to the detail reply type, and the page is opened and then filled
            // from it.
            CysaVel.PB.SCGetPlayerDetailInfoMessage message = (CysaVel.PB.SCGetPlayerDetailInfoMessage)receiveData.GetPacketBody(OpDefine.SCGetPlayerDetailInfoMessage);
            UIPlayerInfoPage playerInfo = UIPageManager.Instance.OpenPage("PlayerInfo/UIPlayerInfoPage", string.Empty, true) as UIPlayerInfoPage;
            playerInfo.FreshData(message);
        }

        /// <summary>
        /// Returns null when there is no player, no country info, or no reward ids for m_curRank
        /// and the player's country; otherwise builds one Reward per id found in the item table,
        /// skipping unknown ids, so the list can be empty.
        /// </summary>
        List<Reward> GetCountryConditionSkillReward()
        {
            if (null == m_player)
            {
                return null;
            }
            if (null == m_player.MyCountryInfo)
            {
                return null;
            }
            List<int> reward = null;
            // Fills conditionRankRegion as a side effect, which the reward page shows later.
            reward = DictDataManager.Instance.dictCountryWarKillRankReward.GetRankReward(m_curRank, (int)m_player.MyCountryInfo.CountryType, out conditionRankRegion);
            if (null != reward)
            {
                List<Reward> rewardList = new List<Reward>();
                foreach (int index in reward)
                {
                    DictCountryWarKillRankRewardItem.Model item = DictDataManager.Instance.dictCountryWarKillRankRewardItem.GetModel(index);

                    if(null != item)
                    {
                        Reward rewardItem = new Reward(item.classId, item.objId, item.num);
                        rewardList.Add(rewardItem);
                    }                    
                }
                return rewardList;
            }
            return null;
        }

        /// <summary>
        /// 點擊武將殺敵排行榜獎勵
        /// </summary>
        public void OnClickCountryKillRankReward()
        {
            // Null leads to the no-reward popup; an empty list still opens the reward page.
            List<Reward> rewardList = GetCountryConditionSkillReward();
            if (null != rewardList)
            {
                UIRankRewardPage.OpenCountryKillRankReward(rewardList, conditionRankRegion, UIRankRewardPage.ShowType.COUNTRYKILLRANK);
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("rank", "curRankNoReward"));
            }
        }

        /// <summary>
        /// 是否顯示禮包按鈕
        /// </summary>
        private void IsShowCountryRankGift(int countryType)
        {
            // Ranks past the table's highest rewarded rank return without touching m_rankGift,
            // e.g. with a maximum of 10, rank 11 returns here.
            int max = DictDataManager.Instance.dictCountryWarKillRankReward.GetMaxRank();
            if (m_curRank > max)
            {
                return;
            }
            // Jin and Qi show the gift; any other country value hides it.
            switch ((DictCountryEnum)countryType)
            {
                case DictCountryEnum.Jin:
                    m_rankGift.gameObject.SetActive(true);
                    break;
                case DictCountryEnum.Qi:
                    m_rankGift.gameObject.SetActive(true);
                    break;
                default:
                    m_rankGift.gameObject.SetActive(false);
                    break;
            }
        }

        /// <summary>
        /// 是否顯示聯盟排行榜禮包按鈕
        /// </summary>
        private void IsShowUnionRankGift(int curRank,int countryType)
        {          
            // GetUnionRankReward always returns a list, so Count can be read without a null check.
            List<Reward> rewardList = GetUnionRankReward(curRank, countryType);
            if (rewardList.Count > 0)
            {
                UIButton gift = m_rankGift.GetComponent<UIButton>();
                if (null != gift)
                {
                    // Removing the country reward handler before adding this one makes the button
                    // open union rewards instead.
                    EventDelegate.Remove(gift.onClick, OnClickCountryKillRankReward);
                    EventDelegate.Add(gift.onClick, OnClickUnionRankGift);
                }
            }
            // The gift is shown exactly when at least one reward matched.
            m_rankGift.gameObject.SetActive(rewardList.Count > 0);

        }

        /// <summary>
        /// 點擊聯盟排行榜獎勵
        /// </summary>
        private void OnClickUnionRankGift()
        {
            // Uses the rank and country stored by the last InitUnionRankInfo call on this row.
            List<Reward> rewardList = GetUnionRankReward(m_curRank, m_countryType);
            if (null != rewardList)
            {
                UIRankRewardPage.OpenCountryKillRankReward(rewardList, m_curRank.ToString(), UIRankRewardPage.ShowType.UNIIONRANK);
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("rank", "curRankNoReward"));
            }
        }

        /// <summary>
        /// Scans every table entry and adds rewards from each one whose rank and country both
        /// match; classId, objId and num are read as parallel lists by the same index, with the
        /// length taken from classId, e.g. one matching entry with three class ids gives three
        /// rewards, and no match gives an empty list.
        /// </summary>
        List<Reward> GetUnionRankReward(int rank,int countryType)
        {
            List<Reward> rewards = new List<Reward>();
            var dictUnionRankReward = DictDataManager.Instance.dictUnionRanklistReward.Dict;
            foreach(var item in dictUnionRankReward.Values)
            {
                if(item.rank == rank && item.country == countryType)
                {
                    for (int i = 0; i < item.classId.Count; i++)
                    {
                        Reward reward = new Reward(item.classId[i],item.objId[i],item.num[i]);
                        rewards.Add(reward);
                    }
                }
            }
            return rewards;
        }
    }
}
