/*
 * Fills a fixed list of star sprites for a star level and lays them out in an NGUI grid. Init
 * picks a fill rule by StarType, sets the grid direction and spacing, repositions the grid and
 * scales the stars. Equip, XinJue and FUBEN mark the first starLv stars with pu_img_xx_8 and the
 * rest with pu_img_xx_9. Hero and HeroPlay first map the level to a count and a sprite through
 * UICommon, and HeroPlay also attaches a stage effect to the last filled star. Only FUBEN hides
 * stars beyond allStar.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class StarList : MonoBehaviour
    {
        public enum StarType
        {
            Equip = 0,
            Hero = 1,
            FUBEN = 2,
            HeroPlay = 3,    //带有升阶特效
            XinJue = 4,
        }

        public enum ShowType
        {
            HORIZONTAL = 0,
            VERTIACAL = 1
        }

        public List<UISprite> stars;
        public UIGrid m_Grid;
        /// <summary>
        /// Visible star count used only by FUBEN; it is reset on every Init, with a default of 5.
        /// </summary>
        private int m_allStar;
        /// <summary>
        /// gridValue becomes the cell width for horizontal layout or the cell height for vertical
        /// layout; the other dimension keeps its current value.
        /// </summary>
        public void Init(StarType type, int starLv, ShowType Gridtype ,float gridValue = 24,float scale = 1,int allStar = 5)
        {
            m_allStar = allStar;
            switch (type)
            {
                case StarType.Equip:
                    ShowEquipStar(starLv);
                    break;
                case StarType.Hero:
                    ShowHeroStar(starLv);
                    break;
                case StarType.FUBEN:
                    ShowFubenStar(starLv);
                    break;
                case StarType.HeroPlay:
                    ShowHeroStarAndPlayAni(starLv);
                    break;
                case StarType.XinJue:
                    ShowHeroXinJueStar(starLv);
                    break;
            }
            switch (Gridtype)
            {
                case ShowType.HORIZONTAL:
                     m_Grid.arrangement = UIGrid.Arrangement.Horizontal;
                     m_Grid.cellWidth = gridValue;
                    break;
                case ShowType.VERTIACAL:
                     m_Grid.arrangement = UIGrid.Arrangement.Vertical;
                     m_Grid.cellHeight = gridValue;
                    break;
            }
             // Enabling the grid and calling Reposition lays the stars out immediately with the
             // new arrangement and spacing.
             m_Grid.enabled = true;
             m_Grid.Reposition();
            SetStarScale(scale);
        }


        /// 副本显示用
        private void ShowFubenStar(int starLv)
        {
            // Example with allStar 5, starLv 3 and seven stars in the list: stars 1 to 3 get
            // pu_img_xx_8, 4 and 5 get pu_img_xx_9, and 6 and 7 are hidden.
            int curNum = m_allStar;
            int hollowNum = starLv;
            foreach (var star in stars)
            {
                if (curNum > 0)
                {
                    star.gameObject.SetActive(true);
                    curNum--;
                    if (hollowNum > 0)
                    {
                        star.spriteName = "pu_img_xx_8";
                        hollowNum--;
                    }
                    else
                        star.spriteName = "pu_img_xx_9";
                    continue;
                }
                star.gameObject.SetActive(false);
            }
        }


        /// 装备显示用
        private void ShowEquipStar(int starLv)
        {
            // Leaves every star's active state as it is. With starLv 2 and five stars, two get
            // pu_img_xx_8 and three get pu_img_xx_9; a starLv above the list size fills them all.
            int curLv = starLv;
            foreach (UISprite star in stars)
            {
                if (curLv > 0)
                {
                    star.spriteName = "pu_img_xx_8";
                    curLv--;
                    continue;
                }
                star.spriteName = "pu_img_xx_9";
            }
        }


        /// 英雄显示
        private void ShowHeroStar(int starLv)
        {
            // UICommon turns the raw level into the number of filled stars, and all filled stars
            // share the sprite UICommon picks for that same level.
            int curLv = UICommon.GetHeroCurStar(starLv);
            foreach (UISprite star in stars)
            {
                if (curLv > 0)
                {
                    star.spriteName = UICommon.GetHeroStarSpritName(starLv);
                    curLv--;
                    continue;
                }
                star.spriteName = "pu_img_xx_9";
            }
        }


        /// 英雄显示(带有升阶动画)
        private void ShowHeroStarAndPlayAni(int starLv)
        {
            int curLv = UICommon.GetHeroCurStar(starLv);
            foreach (UISprite star in stars)
            {
                if (curLv > 0)
                {
                    // curLv reaches 1 on the last filled star, so the effect goes only on that
                    // one. Each call adds a new effect child under it.
                    if (curLv == 1)
                    {
                        GameObject obj = GetEffect(starLv);
                        UITools.AddChild(obj, star.gameObject);
                        //图片所在得位置
                        obj.transform.localPosition = Vector3.zero;
                        obj.gameObject.SetActive(true);
                    }
                    star.spriteName = UICommon.GetHeroStarSpritName(starLv);
                    curLv--;
                    continue;
                }
                star.spriteName = "pu_img_xx_9";
            }
        }

        /// <summary>
        /// Same fill rule as equipment stars, with no hiding and no UICommon mapping.
        /// </summary>
        private void ShowHeroXinJueStar(int starLv)
        {
            int curLv = starLv;
            foreach (UISprite star in stars)
            {
                if (curLv > 0)
                {
                    star.spriteName = "pu_img_xx_8";
                    curLv--;
                    continue;
                }
                star.spriteName = "pu_img_xx_9";
            }
        }


        /// <summary>
        /// Loads the upgrade effect prefab for the star stage that UICommon derives from the level.
        /// A stage outside 1 to 5 returns the empty GameObject created first.
        /// </summary>
        GameObject GetEffect(int starLv)
        {
            GameObject obj = new GameObject();
            int starStage = UICommon.GetHeroStarStage(starLv);
            
                switch (starStage)
                {
                    case 1:
                    obj = UITools.CreatObj("Effect/UI/zhenrongshengxing_fy_lv");//绿
                        break;
                    case 2:
                    obj = UITools.CreatObj("Effect/UI/zhenrongshengxing_fy_lan");//蓝
                        break;
                    case 3:
                    obj = UITools.CreatObj("Effect/UI/zhenrongshengxing_fy_zi");//紫
                        break;
                    case 4:
                    obj = UITools.CreatObj("Effect/UI/zhenrongshengxing_fy_cheng");//橙
                        break;
                    case 5:
                    obj = UITools.CreatObj("Effect/UI/zhenrongshengxing_fy_hong");//红
                        break;
                    default:
                        break;
            }

            return obj;
        }


        /// 刷新数据
        public void RefreshStarData(int starLv)
        {
            // Repaints with the equipment rule whatever StarType Init was given, and leaves layout
            // and scale unchanged.
            ShowEquipStar(starLv);
        }


        public void SetStarScale(float scale)
        {
            foreach (var star in stars)
            {
                // Sets an absolute uniform scale rather than multiplying the current one.
                star.gameObject.transform.localScale = Vector3.one*scale;    
            }
        }


    }
}
