/*
 * Scene event with no data fields, tagged SEvt_UI_HomePageToOrig, so only the type tag carries
 * meaning.
 */
namespace CysaVel
{
    /*------------------------------------------
     * 主界面，从小地图界面返回初始界面
     * ----------------------------------------*/
    public class SEvt_UI_HomePageToOrig : SceneEvent
    {
        public SEvt_UI_HomePageToOrig()
            : base(Type.SEvt_UI_HomePageToOrig)
        {

        }

    }
}
