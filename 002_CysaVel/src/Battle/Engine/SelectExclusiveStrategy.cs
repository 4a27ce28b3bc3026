/*
 * Skill exclusivity rules: none, the previous cast only, or any queued cast.
 */
namespace Battle.Engine
{
    public enum SelectExclusiveStrategy
    {
        NONE,   //0==无互斥
        PRECAST,   //1==只有上一技能是互斥技能才能放
        PRE_ALL_CASTS, //2==队列只要有技能都可以放
    }
}
