namespace CysaVel.UI
{
    /// <summary>
    /// UIMyScheduleFightingItem.ItemType of a card made from a fight's info; the not-started card
    /// is made with Init(2).
    /// </summary>
    public static class ScheduleItemType
    {
        public const int Start = 0;
    }
}
