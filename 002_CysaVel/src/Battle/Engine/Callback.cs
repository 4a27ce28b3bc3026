/*
 * Callback signatures for the battle engine: countdown end, projector collisions reported per hero
 * or as one list, and projector disappearance returning a bool.
 */
using System.Collections.Generic;

namespace Battle.Engine
{
    public delegate void TimeoverCallback();//倒计时结束

    public delegate void OnColliderOne(EngineHero behitter, EngineSkillProjector projector);//创建完成回调指向每一个behitter

    public delegate void OnColliderAll(List<EngineHero> behitters, EngineSkillProjector projector);//创建完成直接出去结果

    public delegate bool OnDisappear(EngineSkillProjector projector);//消失回调
}
