/*
 * Scene event tagged SceneEvent_Logic2Scene_Combo; unlike the other events, it takes its comboNum
 * value through the constructor.
 */
using System;

namespace CysaVel
{
    /*----------------------
     * 连击次数显示
     * --------------------*/
    public class SceneEvt_UI_Combo : SceneEvent
    {
        public int comboNum;
        public SceneEvt_UI_Combo(int aComboNum)
            : base(Type.SceneEvent_Logic2Scene_Combo)
        {
            comboNum = aComboNum;
        }

    }
}
