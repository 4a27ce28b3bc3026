/*
 * Asks for confirmation with localized title, message and OK/cancel texts before leaving a battle
 * scene. On confirmation, the exit is routed through SceneManager according to the current battle
 * type. LeaveScene is static and uses no instance state.
 */
using UnityEngine;
using CysaVel.UI;

namespace CysaVel
{
    public class UII_LeaveBtn : MonoBehaviour
    {       
        /// <summary>
        /// 点击离开按钮
        /// </summary>
        public void OnLeaveClick()
        {
            string ok = LanguageManager.Instance.GetText("common", "OKSpace");
            string cancel = LanguageManager.Instance.GetText("common", "cancelSpace");
            string title = LanguageManager.Instance.GetText("common", "notice");

            //离开
            string levae = string.Format(LanguageManager.Instance.GetText("common", "clickLevae"));
            BoxManager.intance.CreateTextTipWithTitle(ok, cancel, title, levae, LeaveCallBack);
        }

        void LeaveCallBack(bool done)
        {
            // Cancelling the dialog does nothing.
            if (done)
            {
                LeaveScene();
            }
        }

        public static void LeaveScene()
        {
            switch (SceneManager.Instance.battleType)
            {
                case DictBattleTypeEnum.WorldBoss:
                    SceneManager.Instance.RequestBackToMmoSceneFromWorldBoss(true);
                    break;
                case DictBattleTypeEnum.BreakThrough:
                    // BreakThrough and Biography record which page to reopen before returning to
                    // the MMO scene; plain Fuben returns without recording one.
                    UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.BREAKTHROUGH, null);
                    SceneManager.Instance.BackToMmoScene();
                    break;
                case DictBattleTypeEnum.Biography:
                    UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.BIOGRAPHY, null);
                    SceneManager.Instance.BackToMmoScene();
                    break;
                case DictBattleTypeEnum.Fuben:
                    SceneManager.Instance.BackToMmoScene();
                    break;
                case DictBattleTypeEnum.TeamFuben:
                // Team and union dungeons share one leave request.
                case DictBattleTypeEnum.UnionFuben:
                    SceneManager.Instance.RequestLeaveTeamFuben(true);
                    break;
                case DictBattleTypeEnum.QieCuo:
                    SceneManager.Instance.RequestBackToMmoSceneFromQieCuo(true);
                    break;
                // For any battle type not listed, nothing happens and the player stays in the
                // scene.
                default:
                    break;
            }
        }
    }
}
