/// <summary>
/// Kinds of union log entry (JuYiTingLogInfo.type); each shows with the "union" text feed1..feed6
/// in this order.
/// </summary>
public static class UnionLogType
{
    public const int FeedMoney = 1;
    public const int FeedRice = 2;
    public const int Comissa = 3;
    public const int Level = 4;
    public const int ChangeName = 5;
    public const int RankUp = 6;
}
