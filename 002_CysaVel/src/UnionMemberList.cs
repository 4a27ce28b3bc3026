/*
 * Holds one guild member row, built by InitData from a server UnionMemberInfo message, with last
 * login, contribution, post and online state exposed as settable properties.
 */
using System;
using CysaVel;
using CysaVel.PB;

public class UnionMemberList
{
    private PreviewPlayerSimple m_player;

    /// <summary>
    /// Last login time taken from the player info, or 0 when the message has none.
    /// </summary>
    private long m_nearLogin;

    private int unionContribute;

    private int todayContribute;

    private UnionMemberInfo.PostType type;

    private bool isOnline;

    public PreviewPlayerSimple playerInfo
    {
        get { return this.m_player; }
        set { this.m_player = value; }
    }

    public long NearLogin
    {
        get { return this.m_nearLogin; }
        set { this.m_nearLogin = value; }
    }

    public int UnionContribute
    {
        get { return this.unionContribute; }
        set { this.unionContribute = value; }
    }

    public int TodayContribute
    {
        get { return this.todayContribute; }
        set { this.todayContribute = value; }
    }

    public UnionMemberInfo.PostType Type
    {
        get { return this.type; }
        set { this.type = value; }
    }

    public bool IsOnline
    {
        get { return this.isOnline; }
        set { this.isOnline = value; }
    }

    public void InitData(UnionMemberInfo info)
    {
        PreviewPlayerSimple player = new PreviewPlayerSimple();
        // When the message has no player info, m_player keeps whatever it held before, the last
        // login becomes 0 and the member counts as offline.
        if (info.playerInfo != null)
        {
            player.InitData(info.playerInfo);
            this.m_player = player;
        }

        this.m_nearLogin = info.playerInfo != null ? info.playerInfo.lastLoginTime : 0;
        this.unionContribute = info.unionContribute;
        this.todayContribute = info.todayContribute;
        this.type = info.type;
        this.isOnline = info.playerInfo != null && info.playerInfo.online;
    }
}
