/*
 * Flattens a union's summary from UnionBaseInfo into settable fields, and also records the results
 * of a fast-join attempt and a join application.
 */
using System.Collections.Generic;
using CysaVel;
using CysaVel.PB;

public class UnionBaseInfoList
{
    /// <summary>
    /// Created empty with the object; InitData copies fields out of its argument and does not store
    /// it here.
    /// </summary>
    private UnionBaseInfo m_baseList = new UnionBaseInfo();
    /// <summary>
    /// Public, and not filled by any method of this class.
    /// </summary>
    public List<UnionMemberList> m_memberList = new List<UnionMemberList>();
    private bool m_isFastSuccess;
    private bool m_isPass;
    private int m_unionIconId;

    private string m_unionName;

    private string m_chairManName;

    private int m_memberNum;

    private int m_maxNum;

    private int m_level;

    private int m_unionId;

    private int m_rank;

    private int m_messageNum;

    private bool m_isFirstOpenUnionPage;

    private UnionBaseInfo.PostType m_type;

    /// <summary>
    /// Integer set from the apply reply's isCancel field by InitJoinData.
    /// </summary>
    private int isCanel;


    public UnionBaseInfo baseList
    {
        get { return m_baseList; }
    }

    public int unionIconId
    {
        get { return m_unionIconId; }
        set { m_unionIconId = value; }
    } 

    public string unionName
    {
        get { return m_unionName; }
        set { m_unionName = value; }
    }

    public string chairManName
    {
        get { return m_chairManName; }
        set { m_chairManName = value; }
    }

    public int memberNum
    {
        get { return m_memberNum; }
        set { m_memberNum = value; }
    }

    public int maxNum
    {
        get { return m_maxNum; }
        set { m_maxNum = value; }
    }

    public int level
    {
        get { return m_level; }
        set { m_level = value; }
    }

    public int unionId
    {
        get { return m_unionId; }
        set { m_unionId = value; }
    }

    public int rank
    {
        get { return m_rank; }
        set { m_rank = value; }
    }

    public int messageNum
    {
        get { return m_messageNum; }
        set { m_messageNum = value; }
    }

    public bool isFirstOpenUnionPage
    {
        get { return m_isFirstOpenUnionPage; }
        set { m_isFirstOpenUnionPage = value; }
    }

    public UnionBaseInfo.PostType type
    {
        get { return m_type; }
        set { m_type = value; }
    }

    public bool isFastSuccess
    {
        get { return m_isFastSuccess; }
        set { m_isFastSuccess = value; }
    }

    public bool isPass
    {
        set { this.m_isPass = value; }
        get { return m_isPass; }
    }


    public int IsCanel
    {
        get { return isCanel; }
        set { isCanel = value; }
    }

    /// <summary>
    /// A null baseInfo leaves every field as it was. Otherwise each summary field is overwritten,
    /// while the fast-join and apply fields are untouched.
    /// </summary>
    public void InitData(UnionBaseInfo baseInfo)
    {
        if (baseInfo != null)
        {
            m_unionIconId = baseInfo.unionIconId;
            m_unionName = baseInfo.unionName;
            m_chairManName = baseInfo.chairManName;
            m_memberNum = baseInfo.memberNum;
            m_maxNum = baseInfo.maxNum;
            m_level = baseInfo.level;
            m_unionId = baseInfo.UnionId;
            m_rank = baseInfo.rank;
            m_messageNum = baseInfo.messageNum;
            m_isFirstOpenUnionPage = baseInfo.isFirstOpenUnionPage;
            m_type = baseInfo.type;
        }
    }

    /// <summary>
    /// Only the fast-join success flag changes; msg is read directly, so a null msg throws.
    /// </summary>
    public void InitFastJoinData(SCFastJoin msg)
    {
        m_isFastSuccess = msg.isSuccess;
    }

    /// <summary>
    /// isPass takes the reply's isJoin flag and IsCanel its isCancel value; the fast-join result
    /// and union summary fields are left alone.
    /// </summary>
    public void InitJoinData(SCSendUnionApply msg)
    {
        m_isPass = msg.isJoin;
        isCanel = msg.isCancel;
    }
}
