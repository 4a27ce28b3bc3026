/*
 * Sends UI widget events from an action. homepage_top_to_orig broadcasts an SEvt_UI_HomePageToOrig
 * scene event, any other sub_type does nothing, and the action returns true in both cases.
 */
namespace Battle.Engine
{
    /// <summary>
    /// UI部件控制函数,如界面效果等
    /// </summary>
    public class EngineExeUIWidgetCtrl : EngineExeAction
    {

        public EngineExeUIWidgetCtrl()
        {

        }

        protected override bool OnActionStart(BaseTrigger trigger)
        {
            switch (sub_type)
            {
                case "homepage_top_to_orig":
                       
                        CysaVel.SEvt_UI_HomePageToOrig ui = new CysaVel.SEvt_UI_HomePageToOrig();
                        CysaVel.SceneEventManager.SendEvent(ui);

                        break;

               
                default:
                    break;

            }



            return true;
        }
    }
}
