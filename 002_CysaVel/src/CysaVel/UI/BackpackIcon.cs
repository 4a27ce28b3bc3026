/*
 * Drives one backpack grid slot. The Init and InitTalisman overloads record the goods id and click
 * callback, clear the selection mark and attach a newly built goods, item or talisman icon under
 * m_IconWg. A goods id of 0 or null talisman data leaves the slot empty with GoodId 0, but the
 * callback is still stored. Only the overloads with isClearParent remove an earlier icon first;
 * otherwise that is left to ClearIcon. OnClickBg reports the stored id and this slot to the last
 * callback set, and SetSize rescales the child icon, selection texture and background together.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class BackpackIcon : MonoBehaviour
    {
         public UIWidget m_IconWg;
         //装备的选中框
         public GameObject  m_Selected;

         public UIDragScrollView m_Drag;
         public UILabel m_Name;

         public UISprite m_bg;

         /// <summary>
         /// Backing field for IsSelected; the setter keeps m_Selected's active state equal to it,
         /// so assign through the property.
         /// </summary>
         private bool m_IsSelected = false;
         public bool IsSelected
         {
             get
             {
                 return m_IsSelected;
             }
             set
             {
                 m_IsSelected = value;
                 m_Selected.gameObject.SetActive(m_IsSelected);
             }
         }

         /// <summary>
         /// Id of the goods shown, set by every Init and InitTalisman overload; 0 marks an empty
         /// slot and is what OnClickBg reports for it.
         /// </summary>
         private int m_GoodId;
         public int GoodId
         {
             get
             {
                 return m_GoodId;
             }
         }

         /// <summary>
         /// Stored and returned as given; nothing in this class reads it.
         /// </summary>
         private long m_specialId;
         public long SpecialId
         {
             get
             {
                 return m_specialId;
             }
             set
             {
                 m_specialId = value;
             }
         }

         /// <summary>
         /// Call this before Init(int, ...) or InitTalisman(int, ...) to replace an icon, because
         /// those add a child under m_IconWg without removing the old one.
         /// </summary>
         public void ClearIcon()
         {
             UITools.CleanParentChlid(m_IconWg.gameObject);
         }


         public void SetName(string txt)
         {
             m_Name.text = txt;
         }

         /// <summary>
         /// Shows the count by default, the same as Init(goodsId, true, callBack).
         /// </summary>
         public void Init(int goodsId, ClickCallBack callBack = null)
         {
             Init(goodsId, true, callBack);
         }

         /// <summary>
         /// Builds the icon synchronously from a one-piece Item of the goods table and parents it
         /// under m_IconWg; with goodsId 0 only the id and callback are reset.
         /// </summary>
         public void InitTalisman(int goodsId, ClickCallBack callBack = null)
         {
             IsSelected = false;
             if (goodsId != 0)
             {
                 m_GoodId = goodsId;
                 m_callBack = callBack;
                 Item item = new Item(DictClassEnum.Goods, goodsId);
                 item.Num = 1;
                 ItemIcon itemIcon = IconFact.CreateItemIcon(item, false);
 
                 UITools.AddChildAutoDepth(itemIcon.gameObject, m_IconWg);

                 m_callBack = callBack;
             }
             else
             {
                 m_GoodId = 0;
                 m_callBack = callBack;
             }
         }

         /// <summary>
         /// With isClearParent the old icon is removed first. If IconFact returns no icon, nothing
         /// is added, but GoodId still holds data.goodId.
         /// </summary>
         public void InitTalisman(TalismanData data, ClickCallBack callBack = null, bool isClearParent = false)
         {
             if (isClearParent)
                 UITools.CleanParentChlid(m_IconWg.gameObject);
             IsSelected = false;
             if (data != null)
             {
                 m_callBack = callBack;
                 m_GoodId = data.goodId;
                 TalismanIcon itemIcon = IconFact.CreateTalismanIcon(data);
                 if (itemIcon)
                     UITools.AddChildAutoDepth(itemIcon.gameObject, m_IconWg);
             }
             else
             {
                 m_GoodId = 0;
                 m_callBack = callBack;
             }
         }

         public void Init(int goodsId, bool isShowNum, ClickCallBack callBack = null)
         {
             IsSelected = false;
             if (goodsId != 0)
             {
                 m_GoodId = goodsId;
                 m_callBack = callBack;
                 // The icon is attached later in this callback, so GoodId and the click callback
                 // are already valid before the icon appears under m_IconWg.
                 IconFact.CreateGoodsIconAsync(goodsId, delegate(object obj)
                    {
                        GoodsIcon itemIcon = obj as GoodsIcon;
                        if (isShowNum) itemIcon.SetNum_Sync(true);
                        UITools.AddChildAutoDepth(itemIcon.gameObject, m_IconWg);
                    }, null);
             }
             else
             {
                 m_GoodId = goodsId;
                 m_callBack = callBack;
             }
         }

         /// <summary>
         /// Same as the three-argument Init, but it can remove the current icon first so a reused
         /// slot does not stack icons.
         /// </summary>
         public void Init(int goodsId, bool isShowNum, bool isClearParent, ClickCallBack callBack = null)
         {
             if (isClearParent)
                 UITools.CleanParentChlid(m_IconWg.gameObject);
             Init(goodsId, isShowNum, callBack);
         }

         public void AddDragScrollView(UIScrollView scrollview)
         {
             // Both must be present; otherwise the drag component keeps its previous scroll view.
             if (scrollview != null && m_Drag != null)
                 m_Drag.scrollView = scrollview;
         }

         public void SetSize(float x, float y, bool setSelect = false)
         {
             // GetComponentInChildren returns only the first active match, so just one GoodsIcon
             // and one TalismanIcon are resized.
             var t = gameObject.GetComponentInChildren<GoodsIcon>();
             if (t != null)
             {
                 t.SetSize(x, y);
             }

             var t2 = gameObject.GetComponentInChildren<TalismanIcon>();
             if (t2 != null)
             {
                 t2.SetSize(x, y);
             }

             // The selection texture is scaled by the ratio of new to old background size before
             // m_bg changes. For example, bg 100x100, texture 110x110 and new size 80x80 give
             // 80/100*110 = 88 each way, rounded up.
             UITexture textureTmp = m_Selected.GetComponentInChildren<UITexture>();
             if (textureTmp)
             {
                 textureTmp.width = Mathf.CeilToInt(x / m_bg.width * textureTmp.width);
                 textureTmp.height = Mathf.CeilToInt(y / m_bg.height * textureTmp.height);
             }
             
             // Must stay after the texture step above, which reads the old background size.
             m_bg.width = (int)x;
             m_bg.height = (int)y;
         }

         /// <summary>
         /// 原先通过将BackpackIcon作为parent的方式去响应点击事件已经无法满足需求
         /// 使用此方法将点击事件委托过去
         /// </summary>
         /// <param name="callBack"></param>
         public void SetClickCallBack(ClickCallBack callBack)
         {
             m_callBack = callBack;
         }


         //点击了背包格子
         private ClickCallBack m_callBack;
         /// <summary>
         /// Handlers receive the current GoodId, which is 0 for an empty slot; OnClickBg does
         /// nothing when no callback is stored.
         /// </summary>
         public delegate void ClickCallBack(int goodsId, BackpackIcon icon);
         public void OnClickBg()
         {
             if (m_callBack != null)
                 m_callBack(m_GoodId, this);
         }
    }
}
