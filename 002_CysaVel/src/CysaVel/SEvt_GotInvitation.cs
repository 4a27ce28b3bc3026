/*
 * Scene event with no data fields whose type tag is SEvt_GotTeamInvitation, which differs from the
 * class name.
 */
using System;

namespace CysaVel
{
    /*--------------------------------
     * 收到邀请特效显示
     * -------------------------------*/
    public class SEvt_GotInvitation : SceneEvent
    {
        public SEvt_GotInvitation() : base(Type.SEvt_GotTeamInvitation) { }

    }
}
