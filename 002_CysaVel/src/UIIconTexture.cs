/*
 * Shows an icon on a UITexture by resolving a logical icon name into a resource path through
 * IconManager, based on m_type. The resolved path is stored, and IconManager loads it into this
 * component. On destroy, the component asks IconManager to clear what it assigned.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(UITexture))]
public class UIIconTexture : MonoBehaviour
{
    private string m_IconResourceName;
    public bool m_isMakePixelPerfect = true;
    public IconType m_type;
    public UITexture m_UITexture;

    public void SetTexture(string name, bool alpha = true)
    {
        // An empty name is logged and rejected, so any texture already shown stays in place.
        if (name.Equals(string.Empty))
        {
            CysaVel.LogFact.Inst().LogError(base.name + " icon Name:" + name);
            return;
        }
        string iconResourceName = name;
        // Each type uses its own path lookup. ZHENFA, or any value without a case, passes name
        // through unchanged as the resource path.
        switch (this.m_type)
        {
            case IconType.GOODS:
                iconResourceName = IconManager.Instance.GetGoodsIconPath(name);
                break;

            case IconType.ECONOMY:
                iconResourceName = IconManager.Instance.GetEconomyIconPath(name);
                break;

            case IconType.HERO:
                iconResourceName = IconManager.Instance.GetHeroIconPath(name);
                break;

            case IconType.EQUIP:
                iconResourceName = IconManager.Instance.GetEquipIconPath(name);
                break;

            case IconType.SKILL:
                iconResourceName = IconManager.Instance.GetSkillIconPath(name);
                break;

            case IconType.XUE:
                iconResourceName = IconManager.Instance.GetXueIconPath(name);
                break;

            case IconType.TASK:
                iconResourceName = IconManager.Instance.GetTaskIconPath(name);
                break;

            case IconType.XINJUE:
                iconResourceName = IconManager.Instance.GetXinjueIconPath(name);
                break;
        }
        // The resolved path is stored before SetUITexture is called, so it is already set while
        // IconManager works on this component.
        this.m_IconResourceName = iconResourceName;
        // alpha is passed through to IconManager unchanged. It defaults to true.
        IconManager.Instance.SetUITexture(this, iconResourceName, alpha);
    }

    public UITexture Texture
    {
        get
        {
            return this.m_UITexture;
        }
        set
        {
            this.m_UITexture = value;
        }
    }

    public bool IsMakePixelPerfect
    {
        get
        {
            return this.m_isMakePixelPerfect;
        }
        set
        {
            this.m_isMakePixelPerfect = value;
        }
    }

    private void OnDestroy()
    {
        // Runs when the object is destroyed, so IconManager can release whatever it assigned to
        // this component.
        IconManager.Instance.ClearUITexture(this);
    }

    /// <summary>
    /// The values are set explicitly and are not in declaration order. GOODS is 0 and XINJUE is 8,
    /// so these numbers, not the order of the lines, are what gets stored.
    /// </summary>
    public enum IconType
    {
        ECONOMY = 1,
        EQUIP = 3,
        GOODS = 0,
        HERO = 2,
        SKILL = 4,
        TASK = 7,
        XINJUE = 8,
        XUE = 5,
        ZHENFA = 6
    }
}
