using System.Collections.Generic;
using CysaVel;
using UnityEngine;
using Battle.Engine;
using CysaVel.PB;
using CysaVel.UI;
namespace CysaVel
{
    using HeroIDBattleSkill = Dictionary<int,SkillBattleShow>;
    using CareerBattleSkill = Dictionary<CareeEnum,Dictionary<int, SkillBattleShow>>;
    
    
}
