/*
 * Scene event tagged SEvt_UI_ToggleTopTriangleBtn that carries one flag, isMovingUp, which is
 * false unless the sender sets it.
 */
namespace CysaVel
{
    /*-------------------------------------
     * 隐藏界面上方三角按钮
     * -----------------------------------*/
    public class SEvt_UI_ToggleTopTriangleBtn : SceneEvent
    {
        public bool isMovingUp;

        public SEvt_UI_ToggleTopTriangleBtn()
            : base(Type.SEvt_UI_ToggleTopTriangleBtn)
        {

        }
    }
}
