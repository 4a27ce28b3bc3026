/*
 * Shows the VIP hall for one browsed VIP level, held in m_tmp_vip_lv and kept apart from the
 * player's own level. The page shows the level's gift with its reward icons and an optional hero
 * model, the gift's prices and buy state, the level's privilege list, the player's rubies and the
 * player's progress to the next level. CreatePage passes the level as a vip option. DoOpen reads
 * it, raises it to at least ShowMinVipLevel, fills every section, and subscribes to
 * payment-success and economy updates, which OnDestroy removes. Paging steps the browsed level and
 * refreshes only the sections that depend on it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel.UI
{
    //VIP界面
    public class UIVipPage : UIPage
    {
        public UILabel m_ownRubyText;
        public UILabel m_ownRuby;

        public UILabel m_vipGiftTitle;
        public GameObject m_preBtn;
        public GameObject m_nextBtn;
        public UITable m_noSpTable;
        public UITable m_spTable1;
        public UITable m_spTable2;

        public GameObject m_hero_model_obj;
        public GameObject m_hero_model;
        public UISprite m_hero_name;

        public UILabel m_zizhi_text;
        public UILabel m_dingwei_text;

        public UILabel m_orgPriceText;
        public UILabel m_nowPriceText;
        public GameObject m_buyBtn;
        public UILabel m_buyText;

        public UILabel m_vipRightTitle;
        public UIScrollView m_vipRightScrollView;
        public UITable m_vipRightTable;
        public GameObject m_vipRightObj;

        public UILabel m_curVip;

        public UIProgressBar m_vipProgress;

        public UILabel m_vipExp;

        public UILabel m_vipNextInfo;

        public UILabel m_vipDesc;

        public UILabel m_paymentText;

        public UIRedTip m_tipRed_buy;

        /// <summary>
        /// VIP level being browsed. Paging changes it, while RefreshVipInfo always uses the
        /// player's own level.
        /// </summary>
        int m_tmp_vip_lv;

        public static UIVipPage CreatePage ( int vip = -1 )
        {
            string _value = string.Empty;

            // A value of -1 sends no option string, so DoOpen falls back to the player's current
            // level.
            if ( vip != -1 )
            {
                _value = "vip=" + vip.ToString ();
            }

            UIPage _tmp = UIPageManager.Instance.OpenPage ( "Payment/UIVipPage", _value, true );

            return _tmp as UIVipPage;
        }

        protected override void DoOpen ()
        {
            base.DoOpen ();

            string _optionValue = GetOptionValue ( "vip" );

            // An empty option means no level was passed.
            if ( _optionValue.Length > 0 )
            {
                m_tmp_vip_lv = Convert.ToInt ( _optionValue );
            }
            else
            {
                m_tmp_vip_lv = VipManager.Instance.CurPlayerVipLevel;
            }              
            //增加>N级可以显示的
            if (m_tmp_vip_lv < ShowMinVipLevel())
            {
                m_tmp_vip_lv = ShowMinVipLevel();
            }

            RefreshOwnRuby ( );

            RefreshPageBtn ( );

            RefreshVipGift ( );

            RefreshVipGiftPrice ( );

            RefreshVipRight ( );

            RefreshVipInfo ( );

            // Subscriptions are made after the first fill. They are removed in OnDestroy, not when
            // the page closes.
            PaymentManager.Instance.RegisterPaymentSuc ( OnPaySuc );

            UserManager.Instance.RegisterEconomyUpdate ( RefreshOwnRuby );
        }

        void OnDestroy ()
        {
            // Drops the same two delegates that DoOpen registered.
            PaymentManager.Instance.UnRegisterPaymentSuc ( OnPaySuc );

            UserManager.Instance.UnRegisterEconomyUpdate ( RefreshOwnRuby );
        }

        /// <summary>
        /// A payment can change the player's level and the gift's buy state, so the page buttons,
        /// price block and VIP panel are refreshed. Gift contents and the privilege list depend
        /// only on the browsed level and are left alone.
        /// </summary>
        void OnPaySuc ()
        {
            RefreshPageBtn ( );

            RefreshVipGiftPrice ();

            RefreshVipInfo ();
        }

        //上一页
        public void OnPreBtn ()
        {
            if (m_tmp_vip_lv < ShowMinVipLevel())
            {
                return;
            }

            // Only the sections tied to the browsed level are rebuilt; paging does not touch the
            // player's VIP panel.
            m_tmp_vip_lv--;

            RefreshPageBtn ();

            RefreshVipGift ();
            
            RefreshVipGiftPrice ();

            RefreshVipRight ();           

        }

        public void OnNextBtn ()
        {
            if (m_tmp_vip_lv > VipManager.Instance.GetCanSeeMaxVipLv () ) return;

            m_tmp_vip_lv++;

            RefreshPageBtn ();

            RefreshVipGift ();       
            
            RefreshVipGiftPrice ();

            RefreshVipRight(); 
        }    

        public void OnClickPayment ()
        {
            Close ();

            UIPaymentPage.CreatePage ();
        }

        #region Refresh

        public void RefreshPageBtn ( )
        {

            // The previous button is hidden at ShowMinVipLevel, and the next button at the highest
            // level VipManager lets the player see.
            m_preBtn.SetActive ( m_tmp_vip_lv > ShowMinVipLevel() );

            m_nextBtn.SetActive ( m_tmp_vip_lv < VipManager.Instance.GetCanSeeMaxVipLv () );
        }

        //增加>N级可以显示的
        int ShowMinVipLevel()
        {
            // Lowest VIP level the hall displays. DoOpen, paging and RefreshPageBtn all use it.
            return 1;
        }

        //刷新VIP特权
        void RefreshVipRight ()
        {

            m_vipRightTitle.text = string.Format ( LanguageManager.Instance.GetText ( "payment", "vipRightTitle" ), m_tmp_vip_lv );

            List<string> _rightDesc = VipManager.Instance.GetVipRightDesc ( m_tmp_vip_lv );

            // Old rows are cleared, then one row is cloned from m_vipRightObj per description.
            // Each clone needs a child named Right that holds a UILabel.
            UITools.CleanParentChlid ( m_vipRightTable.gameObject );

            for ( int i = 0; i < _rightDesc.Count; i++ )
            {
                GameObject _tmp = UITools.CreatObj ( m_vipRightObj );

                // Activated explicitly, so the row shows whatever the template's active state is.
                _tmp.SetActive ( true );

                UITools.GetChild ( _tmp, "Right" ).GetComponent<UILabel> ( ).text = _rightDesc [ i ];

                UITools.AddChild ( _tmp, m_vipRightTable.gameObject );
            }

            // The table is repositioned and the scroll view reset only after all rows are added,
            // so the scroll view fits the new rows.
            m_vipRightTable.Reposition ();

            m_vipRightScrollView.ResetPosition ();
        }

        //刷新VIP礼包抽奖
        void RefreshVipGift ()
        {
            DictVipGift.Model _vipGiftModel = VipManager.GetVipGiftModel ( m_tmp_vip_lv );

            // With no gift model for the level, the gift section keeps whatever it showed last.
            if ( _vipGiftModel == null ) return;

            m_vipGiftTitle.text = _vipGiftModel.name;

            int _vipGiftId = VipManager.Instance.GetVipGiftId ( m_tmp_vip_lv );

            //礼包里的奖励列表
            List<Reward> _rewards= VipManager.Instance.GetVipGiftRewards(_vipGiftId);

            //包括一个武将
            int _getHeroId = IsCreateHero ( _rewards );

            if (_getHeroId > 0)
            {
                m_hero_model_obj.SetActive(true);
                CreateHeroModel(_getHeroId);
            }
            else
            {
                m_hero_model_obj.SetActive(false);
            }

            bool _isModel = _getHeroId > 0;

            ShowGiftRewards ( _rewards ,_isModel);
        }

        void ShowGiftRewards(List<Reward> rewards , bool isModel)
        {
            // All three tables are cleared, whichever layout was used before.
            UITools.CleanParentChlid ( m_noSpTable.gameObject );

            UITools.CleanParentChlid ( m_spTable1.gameObject );

            UITools.CleanParentChlid ( m_spTable2.gameObject );

            for ( int i = 0; i < rewards.Count; i++ )
            {
                ItemIcon _item = IconFact.CreateItemIcon ( rewards[i] , false);

                UITools.SetDepth ( _item.gameObject, 10 );

                _item.SetShowGoodsTip();

                //如果显示的是武将，需要显示怀旧服特殊的星星
                if (rewards[i].ClassId == (int)DictClassEnum.Hero)
                {
                    int vipGiftId = VipManager.Instance.GetVipGiftId( m_tmp_vip_lv);
                    
                    DictVipGift.Model _vipGiftModel = VipManager.GetVipGiftModel(vipGiftId);

                    if (_vipGiftModel != null)
                    {
                        _item.SetHeroStar(_vipGiftModel.giftHeroStar);
                    }
                }

               
                // Example with a hero model and five rewards: indices 0 and 1 go to m_spTable1,
                // and indices 2 to 4 go to m_spTable2. Without a model, all five go to
                // m_noSpTable.
                if ( isModel )
                {
                    if ( i > 1 )
                    {
                        UITools.AddChild ( _item.gameObject, m_spTable2.gameObject );
                    }
                    else
                    {
                        UITools.AddChild ( _item.gameObject, m_spTable1.gameObject );
                    }
                }
                else
                {
                    UITools.AddChild ( _item.gameObject, m_noSpTable.gameObject );
                }

                _item.SetSize( 80, 80);

                //特效

                GameObject _effect = UITools.CreatEffect ( "choupailixuanzhuan_jinfy", 0 );

                UITools.AddChildSafe(_effect, _item.gameObject);
            }

            // Only the tables of the current layout are shown and repositioned.
            m_spTable1.gameObject.SetActive ( isModel );

            m_spTable2.gameObject.SetActive ( isModel );

            m_noSpTable.gameObject.SetActive ( !isModel );

            if ( isModel )
            {
                m_spTable1.Reposition ( );

                m_spTable2.Reposition ( );
            }
            else
            {
                m_noSpTable.Reposition ( );
            }
        }

        //刷新VIP礼包价格信息
        void RefreshVipGiftPrice ()
        {
            DictVipGift.Model _vipGiftModel = VipManager.GetVipGiftModel ( m_tmp_vip_lv );

            // With no gift model, the price block and buy button stay as they were.
            if ( _vipGiftModel == null ) return;
            
            m_tipRed_buy.InitVip ( m_tmp_vip_lv, TipRedShowType.VipBuy );

            m_orgPriceText.text = string.Format ( LanguageManager.Instance.GetText ( "payment", "orgPrice" ), _vipGiftModel.orgCost );

            m_nowPriceText.text = string.Format ( LanguageManager.Instance.GetText ( "payment", "nowPrice" ), _vipGiftModel.curCost );

            int _vipGiftId = VipManager.Instance.GetVipGiftId ( m_tmp_vip_lv );

            GraySprite _button_bg = m_buyBtn.GetComponent<GraySprite>();

            // Already bought gives a gray button with the bought text. Not yet buyable gives a
            // gray button with the normal buy text. Otherwise the button is normal. OnClickBuyGift
            // checks both gray cases again and explains them in a message.
            if ( VipManager.Instance.IsHaveBuyVipGift(_vipGiftId) )
            {
                _button_bg.SetGray(true);

                m_buyText.text = LanguageManager.Instance.GetText("payment", "haveBuyGift");
            }
            else if ( !VipManager.Instance.IsCanBuyVipGift ( _vipGiftId, -1 ) )
            {
                _button_bg.SetGray(true);

                m_buyText.text = LanguageManager.Instance.GetText ( "payment", "buyGift" );
            }
            else
            {
                _button_bg.SetGray(false);

                m_buyText.text = LanguageManager.Instance.GetText ( "payment", "buyGift" );
            }
        }

        //购买礼包点击
        public void OnClickBuyGift ()
        {
            // Checks run in the same order as in RefreshVipGiftPrice, so the message matches the
            // button text shown.
            int _vipGiftId = VipManager.Instance.GetVipGiftId ( m_tmp_vip_lv );

            if ( VipManager.Instance.IsHaveBuyVipGift ( _vipGiftId ) )
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("payment", "haveBuyGiftTip"));

                return;
            }

            if ( !VipManager.Instance.IsCanBuyVipGift ( _vipGiftId ) )
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("payment", "vipLvNotEnough"));

                return;
            }
            // The result arrives in OnBuyGiftCallBack, with null passed as its custom object.
            VipManager.Instance.BuyVipGift ( _vipGiftId, OnBuyGiftCallBack, null );
        }

        //包含武将的礼包回调处理
        void OnBuyGiftCallBack ( int errorCode, object extraObj, object customObj )
        {
            // Only error code 0 is handled; any other code does nothing here.
            if ( errorCode == 0 )
            {
                //extraObj is messageList;
                List<SingleObject> _reward = ( List<SingleObject> ) extraObj;

                List<Reward> _rewards =Reward.GenrateRewardList ( _reward);

                BoxManager.intance.CreatGetRewardPage ( _rewards );

                // Each hero reward closes the page and opens its own get-hero page, so two heroes
                // open two pages. The third Init argument is true when the hero was not turned
                // into goods.
                for ( int i = 0; i < _rewards.Count; i++ )
                {
                    if ( _rewards [ i ].IsGetHero )
                    {
                        Close ();

                        UIGetHeroPage _getHero = UIPageManager.Instance.OpenPage ( "ZhenRong/UIGetHeroPage" ,string.Empty, true ) as UIGetHeroPage;

                        _getHero.Init ( _rewards [ i ].GetHero,false, !_rewards[i].IsGetHeroToGoods );
                    }
                }

                // Runs even after Close, so the buy button shows the bought state.
                RefreshVipGiftPrice ();
            }
        }
        //刷新玩家钻石
        void RefreshOwnRuby ()
        {
            m_ownRubyText.text = LanguageManager.Instance.GetText ( "payment", "haveruby" );

            // Called at open and on every economy update registered in DoOpen.
            m_ownRuby.text = UserManager.Instance.GetCurPlayerEconomy ( EconomyEnum.Ruby ).ToString ();
        }

        //刷新vip信息
        void RefreshVipInfo ()
        {
            m_paymentText.text = LanguageManager.Instance.GetText ( "payment", "goPay" );
            
            m_curVip.text = VipManager.Instance.CurPlayerVipLevel.ToString ();

            // The ratio is recharge rubies over the rubies needed for the next level. At the
            // maximum level the bar is full and the max texts are shown.
            m_vipNextInfo.gameObject.SetActive ( VipManager.Instance.CurPlayerVipLevel < VipManager.GetMaxVipLevel () );

            if ( VipManager.Instance.CurPlayerVipLevel < VipManager.GetMaxVipLevel () )
            {
                m_vipNextInfo.text = string.Format ( LanguageManager.Instance.GetText ( "payment", "vipLv" ), VipManager.Instance.CurPlayerVipLevel + 1 );

                int _needRub = VipManager.Instance.GetNeedRechargeRubyForVipLevel ( VipManager.Instance.CurPlayerVipLevel + 1 );

                int _curRub = ( int ) UserManager.Instance.CurPlayer.GetEconomyValue ( EconomyEnum.RechargeRuby );

                float _value = ( float ) _curRub / ( float ) _needRub;

                m_vipProgress.value = _value;

                m_vipExp.text = _curRub.ToString () + "/" + _needRub.ToString ();

                string _desc = string.Format ( LanguageManager.Instance.GetText ( "payment", "vipPayDesc" ), _needRub - _curRub, VipManager.Instance.CurPlayerVipLevel + 1 );

                m_vipDesc.text = _desc;
            }
            else
            {
                m_vipProgress.value = 1;

                m_vipExp.text = LanguageManager.Instance.GetText ( "payment", "max" );

                m_vipDesc.text = LanguageManager.Instance.GetText ( "payment", "haveReachMaxVip" );
            }
        }

        #endregion

        #region Hero Model

        //是否创建武将模型
        int IsCreateHero ( List<Reward> rewards )
        {
            // Scans rewards in order and stops at the first hero source. A hero stone returns the
            // hero it can summon, and a hero reward returns its own id. Other goods are skipped,
            // and 0 is returned when nothing is found.
            for ( int i = 0; i < rewards.Count; i++ )
            {
                if ( rewards [ i ].ClassId == ( int ) DictClassEnum.Goods )//类型2的物品
                {
                    // Each Goods reward must have a goods model here, because its type is read
                    // directly.
                    DictGoods.Model _goodsModel = Goods.GetGoodsModel ( rewards [ i ].ObjId );

                    if ( _goodsModel.goodsTypeId == ( int ) DictGoodsTypeEnum.HeroStone )//type1 type2 type3
                    {
                        return Goods.GetGoodsCanSummonHeroId ( rewards [ i ].ObjId );
                    }
                }
                else if ( rewards [ i ].ClassId == ( int ) DictClassEnum.Hero )//武将类型
                {

                    return rewards [ i ].ObjId;
                }
            }

            return 0;
        }

        //创建武将
        void CreateHeroModel ( int heroId )
        {
            DictHero.Model _heroModel = Hero.GetModel( heroId );

            m_hero_name.spriteName = UICommon.GetHeroNameSprByHeroId ( heroId );

            m_hero_name.MakePixelPerfect ();

            // The aptitude and role lines are built as title, then the localised colon, then the
            // hero model's value.
            m_zizhi_text.text = LanguageManager.Instance.GetText("bossShow" , "aptiTitle") + LanguageManager.Instance.GetText_Symbol(":") + _heroModel.aptitude;

            m_dingwei_text.text = LanguageManager.Instance.GetText("bossShow" , "kindTitle") + LanguageManager.Instance.GetText_Symbol(":") + _heroModel.featureDesc;

            RefreshHeroModel(heroId);
        }

        public void RefreshHeroModel(int heroId)
        {
            DictHero.Model _heroModel = Hero.GetModel(heroId);
            // The model is drawn under m_hero_model from a default Hero built from the dictionary
            // entry, then loops its idle animation.
            Hero heroData = HeroManager.Instance.GenerateDefalutHero(_heroModel.id);
            GameObject _model = UITools.CreatHeroModelByHero(heroData, m_hero_model, null, false, false, Hero.HeroModelUseType.ZhenRong, true);
            UITools.PlayModelAni(_heroModel.resoureName, _model, WrapMode.Loop, "idle");
        }
        #endregion
    }
}
