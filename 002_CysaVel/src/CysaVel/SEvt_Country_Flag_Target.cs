/*
 * Scene event tagged SEvt_Country_Flag_Target that carries one SceneWarFlag message from the PB
 * namespace.
 */
using CysaVel.PB;

namespace CysaVel
{
    /// <summary>
    /// 旗标目标
    /// </summary>
    public class SEvt_Country_Flag_Target : SceneEvent
    {
        public SceneWarFlag warFlag;

        public SEvt_Country_Flag_Target()
            : base(Type.SEvt_Country_Flag_Target)
        {
        }
    }
}
