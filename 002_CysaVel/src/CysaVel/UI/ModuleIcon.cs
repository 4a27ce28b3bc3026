/*
 * Shows a module's icon from the module dictionary, either as an atlas sprite or as a texture with
 * its background.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class ModuleIcon : MonoBehaviour
    {
        public UIIconTexture m_ModuleTexture;
        public UISprite m_ModuleSp;
        public UISprite m_Bg;

        public void Init(int moduleId)
        {
            // The dictionary indexer throws for an unknown moduleId.
            DictModule.Model model = DictDataManager.Instance.dictModule.Dict[moduleId];
            // isTexture equal to 1 shows the sprite and hides the texture and background; any
            // other value does the reverse.
            if (model.isTexture == 1)
            {
                m_ModuleSp.gameObject.SetActive(true);
                m_ModuleTexture.gameObject.SetActive(false);
                m_Bg.gameObject.SetActive(false);
                m_ModuleSp.spriteName = model.iconName;
            }
            else
            {
                m_ModuleSp.gameObject.SetActive(false);
                m_ModuleTexture.gameObject.SetActive(true);
                m_Bg.gameObject.SetActive(true);
                m_ModuleTexture.SetTexture(model.iconName, true);
            }

        }

    }
}
