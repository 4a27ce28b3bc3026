/*
 * One row in the list of ways to gain experience. Init fills the row from a module table entry:
 * its name, an icon under TaskIcon/, a localized "Go" caption and the module id kept as an enum.
 * OnGoThere opens the page for that module.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UILevelUpWayCell : MonoBehaviour
    {
        public UILabel m_moduleName;
        public UILabel m_wordOnBtn;
        public UITextureWrap m_texture;


        private DictModuleEnum m_modueType;

        public void Init(DictModule.Model module)
        {
            m_wordOnBtn.text = LanguageManager.Instance.GetText("common","Go");
            // The module id is stored as DictModuleEnum. Ids that match no case in OnGoThere make
            // the button do nothing.
            m_modueType = (DictModuleEnum)module.id;
            m_moduleName.text = module.name;
            m_texture.ResourcePath = "TaskIcon/" + module.expModuleIcon;
        }

        public void OnGoThere()
        {
            // There is no default case, so unlisted module types do nothing.
            switch (m_modueType)
            {
                case DictModuleEnum.convoy:
                    UIPageManager.Instance.OpenPage("TruckAndDamage/UITruckPage",string.Empty,true);
                    break;
                // All three task module types open the same task page.
                case DictModuleEnum.TASK:
                case DictModuleEnum.TASK_DAY:
                case DictModuleEnum.TASK_ACHIEVE:
                    UIPageManager.Instance.OpenPage("Task/UITaskPage", string.Empty,true);
                    break;
                case DictModuleEnum.Destroy_The_Enemy:
                    UIPageManager.Instance.OpenPage("TruckAndDamage/UIDamagePage", string.Empty, true);
                    break;
                case DictModuleEnum.FUBEN:
                    UIPageManager.Instance.OpenPage("Fuben/UIFubenChapterPage", string.Empty,true);
                    break;
                case DictModuleEnum.Elite_Copy:
                    // Opens the same chapter page as FUBEN, passing the parameter chapterType=1.
                    UIPageManager.Instance.OpenPage("Fuben/UIFubenChapterPage", "chapterType=1",true);
                    break;
                case DictModuleEnum.COUNTRY_WAR:
                    UII_RightUpPart.OpenGuozhanPageFromOutside();
                    break;
                // Both country-task types go through the country battle entry point.
                case DictModuleEnum.TASK_SELF_COUNTRY:
                case DictModuleEnum.TASK_OPPO_COUNTRY:
                    UICountryBattleMain.OnClickTask();
                    break;
            }
        }
    }
}
