/*
 * Draws one fight record in the review list: both players' names, levels and hero icons, the stage
 * title and a replay button. Init copies the record into fields and sets m_battleNum to 2 for the
 * BaQiangSai, SiQiangSai and JueSai stages. It then calls SetLeftScroll and SetRightScroll, which
 * place icons into fixed widget slots according to hero count. Clicking a hero opens the team page
 * through OpenBuZhengPageOnlyCheck for that side's player id, and the replay button requests
 * playback by the fight's uid.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;

public class ReciewCell : MonoBehaviour
{
    public List<UILabel> m_label;

    public UIScrollView m_leftScroll;
    public UIScrollView m_rightScroll;

    public GameObject m_leftBtn;
    public GameObject m_rightBtn;

    public List<UIWidget> m_rightWidget;
    public List<UIWidget> m_leftWidget;

    public GameObject m_playBtn;

    /// <summary>
    /// Fight uid sent with the replay request in OnClickMovie.
    /// </summary>
    private long m_uid = 0;

    private long m_myId = 0;
    private long m_otherId = 0;

    /// <summary>
    /// Hero lists for each side, filled from the record in Init and read by the scroll setup
    /// methods.
    /// </summary>
    private List<InstPlayerHero> m_otherPlayerInfoList = new List<InstPlayerHero>();
    private List<InstPlayerHero> m_myPlayerInfoList = new List<InstPlayerHero>();

    private PlayerSimpleInfo selfInfo = new PlayerSimpleInfo();
    private PlayerSimpleInfo otherInfo = new PlayerSimpleInfo();

    private ChampionsFightType m_type;

    /// <summary>
    /// Hero slots per side: 1 by default, 2 for the BaQiangSai, SiQiangSai and JueSai stages. This
    /// value selects the layout branch in SetLeftScroll and SetRightScroll.
    /// </summary>
    private int m_battleNum = 1;

    UIScrollView m_parentScroll;

    public void Init(UIScrollView scrollView, OneFightInfo info)
    {
        // Drag views on the cell and both buttons pass drags to the list's scroll view.
        // m_parentScroll keeps that view for the hero icons added later.
        gameObject.AddComponent<UIDragScrollView>().scrollView = scrollView;
        m_leftBtn.AddComponent<UIDragScrollView>().scrollView = scrollView;
        m_rightBtn.AddComponent<UIDragScrollView>().scrollView = scrollView;


        m_parentScroll = scrollView;

        selfInfo = info.selfPlayerInfo;
        otherInfo = info.enemyPlayerInfo;
        m_uid = info.oneFightUid;
        m_type = info.fightType;

        // m_label must hold at least five labels: 0 and 1 are the own name and level, 2 is the
        // stage title, and 3 and 4 are the opponent's name and level.
        m_label[2].text = SetTitle(info.fightType);

        if (info.fightType == ChampionsFightType.BaQiangSai || 
            info.fightType == ChampionsFightType.SiQiangSai ||
            info.fightType == ChampionsFightType.JueSai)
        {
            m_battleNum = 2;
        }

        // If either side's info is null, the play button is hidden and that side gets no icons at
        // all, not even placeholders, because its scroll setup is skipped.
        if (selfInfo != null)
        {
            m_myId = selfInfo.playerId;
            m_label[0].text = selfInfo.nickName;
            m_label[1].text = selfInfo.level.ToString();

            m_myPlayerInfoList.AddRange(info.selfPlayerInfo.heros);
            SetLeftScroll(info.isSelfWin);
            m_playBtn.SetActive(true);
        }
        else
        {
            m_playBtn.SetActive(false);
        }

        if (otherInfo != null)
        {
            m_otherId = otherInfo.playerId;
            m_label[3].text = otherInfo.nickName;
            m_label[4].text = otherInfo.level.ToString();

            m_otherPlayerInfoList.AddRange(info.enemyPlayerInfo.heros);
            SetRightScroll(info.isEnemyWin);
        }
        else
        {
            m_playBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Places the own side's icons. Slot 0 of m_leftWidget is the single-hero slot and slots 1 and
    /// 2 are the two-hero slots, so at least three widgets are needed. Only the icon at pos 0 gets
    /// a win or fail mark. On a loss every icon is grayed, except the bare placeholder in the
    /// two-slot, one-entry case.
    /// </summary>
    public void SetLeftScroll(bool isWin)
    {
        int pos = 0;
        int entryCount = m_myPlayerInfoList.Count;

        if (m_battleNum == 1)
        {
            // With no heroes, a placeholder icon with its picture hidden fills slot 0. pos is
            // still 0 here, so it gets ShowWinOrFail(0, isWin).
            if (entryCount == 0)
            {
                HeroIcon icon = IconFact.CreateHeroIcon(HeroManager.Instance.GenerateDefalutHero(1), OnClickLeftHero);
                icon.m_icon.gameObject.SetActive(false);

                if (pos == 0)
                {
                    icon.ShowWinOrFail(0, isWin);
                }

                if (!isWin)
                    icon.SetGray();

                icon.m_frame.gameObject.AddComponent<UIDragScrollView>().scrollView = m_parentScroll;
                UITools.AddChildAutoDepth(icon.gameObject, m_leftWidget[0]);
                icon.SetIconScale(0.8f, 0.8f, 0.8f);
            }

            foreach (InstPlayerHero hero in m_myPlayerInfoList)
            {
                // A non-positive heroId ends the loop, so no later heroes are drawn. For [5, 0, 7]
                // only hero 5 appears.
                if (hero.heroId <= 0)
                    break;

                HeroIcon icon = IconFact.CreateHeroIcon(hero.heroId, hero.heroLevel, hero.heroQualityId, hero.star, OnClickLeftHero);
                icon.EnableCollider = true;
                icon.ShowInnerStar = true;

                if (pos == 0)
                {
                    icon.ShowWinOrFail(1, isWin);
                }

                if (!isWin)
                    icon.SetGray();

                icon.m_frame.gameObject.AddComponent<UIDragScrollView>().scrollView = m_parentScroll;

                // entryCount is the full list count, so if a list holds one real hero and then an empty
                // entry it goes to slot 0 and not slot 1.
                if (entryCount == 1)
                {
                    UITools.AddChildAutoDepth(icon.gameObject, m_leftWidget[0]);
                    icon.SetIconScale(0.8f, 0.8f, 0.8f);
                }
                else if (pos < 2)
                {
                    // Example: [hero 5, hero 0] gives entryCount 2, so hero 5 goes to slot 1 and
                    // slot 0 stays empty. With three heroes, pos 2 fails pos < 2, so the third
                    // icon is created but added to no widget.
                    UITools.AddChildAutoDepth(icon.gameObject, m_leftWidget[pos + 1]);
                    icon.SetIconScale(0.8f, 0.8f, 0.8f);
                }

                pos++;
            }
        }
        else if (m_battleNum == 2)
        {
            if (entryCount == 0)
            {
                // Two placeholders fill slots 1 and 2, and only the first, at pos 0, gets the win
                // or fail mark.
                for (int i = 0; i < m_battleNum; i++)
                {
                    HeroIcon icon = IconFact.CreateHeroIcon(HeroManager.Instance.GenerateDefalutHero(1), OnClickLeftHero);
                    icon.m_icon.gameObject.SetActive(false);

                    if (pos == 0)
                    {
                        icon.ShowWinOrFail(0, isWin);
                    }

                    if (!isWin)
                        icon.SetGray();

                    icon.m_frame.gameObject.AddComponent<UIDragScrollView>().scrollView = m_parentScroll;
                    UITools.AddChildAutoDepth(icon.gameObject, m_leftWidget[i + 1]);
                    icon.SetIconScale(0.8f, 0.8f, 0.8f);
                    pos++;
                }
            }
            else if (entryCount == 1)
            {
                // With one entry, a bare placeholder takes slot 2 with no mark and no gray, and
                // the real hero below takes slot 1. If that entry's heroId is not positive, slot 1
                // stays empty.
                HeroIcon icon = IconFact.CreateHeroIcon(HeroManager.Instance.GenerateDefalutHero(1), OnClickLeftHero);
                icon.m_icon.gameObject.SetActive(false);
                icon.m_frame.gameObject.AddComponent<UIDragScrollView>().scrollView = m_parentScroll;
                UITools.AddChildAutoDepth(icon.gameObject, m_leftWidget[2]);
                icon.SetIconScale(0.8f, 0.8f, 0.8f);
            }

            foreach (InstPlayerHero hero in m_myPlayerInfoList)
            {
                if (hero.heroId <= 0)
                    break;

                HeroIcon icon = IconFact.CreateHeroIcon(hero.heroId, hero.heroLevel, hero.heroQualityId, hero.star, OnClickLeftHero);
                icon.EnableCollider = true;
                icon.ShowInnerStar = true;

                if (pos == 0)
                {
                    icon.ShowWinOrFail(1, isWin);
                }

                if (!isWin)
                    icon.SetGray();

                icon.m_frame.gameObject.AddComponent<UIDragScrollView>().scrollView = m_parentScroll;

                if (entryCount == 1)
                {
                    UITools.AddChildAutoDepth(icon.gameObject, m_leftWidget[1]);
                    icon.SetIconScale(0.8f, 0.8f, 0.8f);
                }
                else if (pos < 2)
                {
                    UITools.AddChildAutoDepth(icon.gameObject, m_leftWidget[pos + 1]);
                    icon.SetIconScale(0.8f, 0.8f, 0.8f);
                }

                pos++;
            }
        }
    }

    /// <summary>
    /// Mirrors SetLeftScroll for the opponent, using m_rightWidget and OnClickRightHero with the
    /// same slot rules. Here ShowWinOrFail gets 0 as its first argument for real heroes too, where
    /// SetLeftScroll passes 1.
    /// </summary>
    public void SetRightScroll(bool isWin)
    {
        int pos = 0;
        int entryCount = m_otherPlayerInfoList.Count;

        if (m_battleNum == 1)
        {
            if (entryCount == 0)
            {
                HeroIcon icon = IconFact.CreateHeroIcon(HeroManager.Instance.GenerateDefalutHero(1), OnClickRightHero);
                icon.m_icon.gameObject.SetActive(false);

                if (pos == 0)
                {
                    icon.ShowWinOrFail(0, isWin);
                }

                if (!isWin)
                    icon.SetGray();

                icon.m_frame.gameObject.AddComponent<UIDragScrollView>().scrollView = m_parentScroll;
                UITools.AddChildAutoDepth(icon.gameObject, m_rightWidget[0]);
                icon.SetIconScale(0.8f, 0.8f, 0.8f);
            }

            foreach (InstPlayerHero hero in m_otherPlayerInfoList)
            {
                if (hero.heroId <= 0)
                    break;

                HeroIcon icon = IconFact.CreateHeroIcon(hero.heroId, hero.heroLevel, hero.heroQualityId, hero.star, OnClickRightHero);
                icon.EnableCollider = true;
                icon.ShowInnerStar = true;

                if (pos == 0)
                {
                    icon.ShowWinOrFail(0, isWin);
                }

                if (!isWin)
                    icon.SetGray();

                icon.m_frame.gameObject.AddComponent<UIDragScrollView>().scrollView = m_parentScroll;

                if (entryCount == 1)
                {
                    UITools.AddChildAutoDepth(icon.gameObject, m_rightWidget[0]);
                    icon.SetIconScale(0.8f, 0.8f, 0.8f);
                }
                else if (pos < 2)
                {
                    UITools.AddChildAutoDepth(icon.gameObject, m_rightWidget[pos + 1]);
                    icon.SetIconScale(0.8f, 0.8f, 0.8f);
                }

                pos++;
            }
        }
        else if (m_battleNum == 2)
        {
            if (entryCount == 0)
            {
                for (int i = 0; i < m_battleNum; i++)
                {
                    HeroIcon icon = IconFact.CreateHeroIcon(HeroManager.Instance.GenerateDefalutHero(1), OnClickRightHero);
                    icon.m_icon.gameObject.SetActive(false);

                    if (pos == 0)
                    {
                        icon.ShowWinOrFail(0, isWin);
                    }

                    if (!isWin)
                        icon.SetGray();

                    icon.m_frame.gameObject.AddComponent<UIDragScrollView>().scrollView = m_parentScroll;
                    UITools.AddChildAutoDepth(icon.gameObject, m_rightWidget[i + 1]);
                    icon.SetIconScale(0.8f, 0.8f, 0.8f);
                    pos++;
                }
            }
            else if (entryCount == 1)
            {
                // As on the left, one entry puts a bare placeholder in slot 2 and the real hero in
                // slot 1.
                HeroIcon icon = IconFact.CreateHeroIcon(HeroManager.Instance.GenerateDefalutHero(1), OnClickRightHero);
                icon.m_icon.gameObject.SetActive(false);
    
                icon.m_frame.gameObject.AddComponent<UIDragScrollView>().scrollView = m_parentScroll;
                UITools.AddChildAutoDepth(icon.gameObject, m_rightWidget[2]);
                icon.SetIconScale(0.8f, 0.8f, 0.8f);
            }

            foreach (InstPlayerHero hero in m_otherPlayerInfoList)
            {
                if (hero.heroId <= 0)
                    break;

                HeroIcon icon = IconFact.CreateHeroIcon(hero.heroId, hero.heroLevel, hero.heroQualityId, hero.star, OnClickRightHero);
                icon.EnableCollider = true;
                icon.ShowInnerStar = true;

                if (pos == 0)
                {
                    icon.ShowWinOrFail(0, isWin);
                }

                if (!isWin)
                    icon.SetGray();

                icon.m_frame.gameObject.AddComponent<UIDragScrollView>().scrollView = m_parentScroll;

                if (entryCount == 1)
                {
                    UITools.AddChildAutoDepth(icon.gameObject, m_rightWidget[1]);
                    icon.SetIconScale(0.8f, 0.8f, 0.8f);
                }
                else if (pos < 2)
                {
                    UITools.AddChildAutoDepth(icon.gameObject, m_rightWidget[pos + 1]);
                    icon.SetIconScale(0.8f, 0.8f, 0.8f);
                }

                pos++;
            }
        }
    }

    /// <summary>
    /// Both hero clicks ignore heroId and icon. The left side opens the team page for m_myId and
    /// the right side for m_otherId, each passing the fight stage as an int.
    /// </summary>
    public void OnClickLeftHero(int heroId, HeroIcon icon)
    {
        UIZhengbaDragChangeTeamPage.OpenBuZhengPageOnlyCheck(m_myId, (int)m_type, 1);
    }

    public void OnClickRightHero(int heroId, HeroIcon icon)
    {
        UIZhengbaDragChangeTeamPage.OpenBuZhengPageOnlyCheck(m_otherId, (int)m_type, 1);
    }

    /// <summary>
    /// Scans the fight-name entries for one whose iFightType equals the stage's int value. It
    /// returns the first match's strGameName, or an empty string if none match.
    /// </summary>
    string SetTitle(ChampionsFightType fightType)
    {
        string strTile = string.Empty;

        foreach (DictFightName.Model item in DictDataManager.Instance.dictFightName.Dict.Values)
        {
            if ((int)fightType == item.iFightType)
            {
                strTile = item.strGameName;
                break;
            }
        }

        return strTile;
    }

    public void OnClickMovie()
    {
        // No callbacks are passed, so this cell gets no result back from the playback request.
        ChampionsManager.Instance.RequestChampionsPlayback(m_uid, null, null);
    }
}
