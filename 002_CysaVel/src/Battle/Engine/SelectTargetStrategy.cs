/*
 * Target selection strategies for skills. The first four members set explicit values 0 to 3 and
 * the rest follow implicitly, so each trailing comment number matches its member's integer only
 * while the order is kept; inserting a member renumbers everything after it.
 */
namespace Battle.Engine
{
    public enum SelectTargetStrategy
    {
        RANGE_SINGE_NEAREST = 0,   //0==离中心最近的,无视玩家
        MOST_NEED_ANGER = 1,       //1==最需要加怒气的目标,无视玩家
        RANGE_SINGE_FAST = 2,      //2==速度最快的目标,无视玩家
        RANGE_HP_RATIO_LEAST = 3,  //3==血量最少的,无视玩家
        /// <summary>
        /// ALL follows RANGE_HP_RATIO_LEAST and so takes the value 4.
        /// </summary>
        ALL,   //4==选全部
        RANGE_HP_LEAST, // 5==选周围排血指定数量的玩家
        RANGE,  // 6==选取范围内的英雄
        SAME_AS_BEFORE, //7==选取和主技能一样的英雄
        RANDOM_OF_RANGE,    //8==随机范围内英雄
        RANDOM_OF_RANGE_TWO,    //9==随机范围内英雄，自己和主目标忽略
        RANGE_SINGE_NEAREST_RANGE,    //10==选择计算范围中最近的敌人作为中心点，优先计算玩家。
        RANGE_SINGE_FAST_RANGE,    //11==选取一个范围后，选取其中速度最快的敌人。
        RANGE_RANDOM_OF_RANGE,    //12==选取一个范围后，在范围中随机选取一个敌人做为中心点。
        RANGE_RANDOM_OF_RANGE_TWO, //13==选取一个范围后，在范围中随机选取一个敌人做为中心点，主要目标不计算，忽略
        RANGE_OF_RANGE,   //14==选择二级范围内的英雄。离中心最近的玩家
        JUST_MAIN_HERO, //15== 只有主英雄
        RANGE_HP_RATIO_LEAST2,  //16==血量最少的,无视玩家,并且自己也不算
        LOCK_HERO_TARGET,//17==循环攻击目标
        RANGE_SINGE_NEAREST_LAST_ME,    //18==选择计算范围中最近的敌人作为中心点，优先计算玩家。最后一个参数是自己，就是说如果发动技能的是玩家，那么排除自己，如果发动技能的是怪物，那么直接用
        RANDOM_OF_RANGE_X,    //19==计算随机目标，自己和主目标都不算，如果没有，那么使用主目标
        ALL_ALL, //20==选择一个范围内的全部英雄,包括我方
    }
}
