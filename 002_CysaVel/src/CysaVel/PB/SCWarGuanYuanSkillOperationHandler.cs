/*
 * Passes the skill info from the received operation packet to GuoZhanMgr, then returns whatever
 * the base Execute returns.
 */
using CysaVel.PB;
using CysaVel.UI;
using Battle;
using UnityEngine;

namespace CysaVel.PB
{
    public class SCWarGuanYuanSkillOperationHandler : Ipacket
	{
        public override uint Execute(object ipacket)
        {
            SCWarGuanYuanSkillOperation burn = ipacket as SCWarGuanYuanSkillOperation;
            GuoZhanMgr.Inst.UpDateGuozhanSkillInfo(burn.guanYuanSkillInfo);
            return base.Execute(ipacket);
        }
	}
}
