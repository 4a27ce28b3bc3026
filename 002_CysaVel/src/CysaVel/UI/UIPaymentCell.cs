/*
 * Fills one recharge-hall entry from a PaymentItem and reports the item's id when it is tapped.
 * Init stores the item and callback, then runs the Init steps and ShowDisCountPay; each step reads
 * only m_item and shows or hides its own widgets according to the item Type. Sprite names come
 * from two static lookups: FlagSpIconName for the corner flag, and PayIconName, which for Once
 * items indexes m_payOnceIconNames by Sort. Init has to run before OnClick, because OnClick reads
 * m_item.Id.
 */
using UnityEngine;

namespace CysaVel.UI
{
    //充值大厅cell
    public class UIPaymentCell : MonoBehaviour
    {
        public GameObject m_pay_ruby_obj;
        public UILabel m_pay_ruby_value;

        public GameObject m_flag_obj;
        public UISprite m_sp_flag_img;

        public GameObject m_muli_obj;
        public UILabel m_muli_limit_value;

        //左上角hint
        public GameObject m_topLeftHint_obj;
        public UILabel m_topLeftHint_value;

        public UISprite m_pay_icon;

        public GameObject m_gift_obj;
        public UILabel m_gift_value;

        public UILabel m_pay_value;

        /// <summary>
        /// Item shown by this cell. Init sets it, and every Init step and OnClick reads it.
        /// </summary>
        PaymentItem m_item;

        /// <summary>
        /// Receives the item id on click. It may stay null, and then OnClick does nothing.
        /// </summary>
        Void_String m_callBack;

        /// <summary>
        /// Icon names for Once items, indexed by PaymentItem.Sort. Sort values past the end reuse
        /// the last entry (see PayOnceIconName).
        /// </summary>
        private static string[] m_payOnceIconNames =
            { "chongzhi_img_tubiao1", "chongzhi_img_tubiao5", 
            "chongzhi_img_tubiao6", "chongzhi_img_tubiao7",
            "chongzhi_img_tubiao8", "chongzhi_img_tubiao9",
            "chongzhi_img_tubiao10", "chongzhi_img_tubiao11","chongzhi_img_tubiao4"};


        public UILabel m_discount_value_lb;
        public GameObject m_redline;

        public void Init ( PaymentItem item, Void_String callBack )
        {
            // A null item leaves the cell's fields and widgets as they were, and no Init step
            // runs.
            if ( item == null )
            {
                return;
            }

            m_item = item;

            m_callBack = callBack;

            InitPayRuby ( );

            InitFlag ( );

            InitIcon ( );

            InitGift ( );

            InitPayValue ( );

            ShowDisCountPay ( );
        }

        void ShowDisCountPay()
        {
            // With a discount, the label shows DisCountMoneyStr and the red line is shown.
            // Otherwise the label is cleared and the line hidden, so neither keeps an earlier
            // value.
            if (m_item.IsShowDisCount)
            {
                m_discount_value_lb.text = m_item.DisCountMoneyStr;
                m_redline.gameObject.SetActive(true);
            }
            else
            {
                m_discount_value_lb.text = string.Empty;
                m_redline.gameObject.SetActive(false);
            }
        }

        public void OnClick ()
        {
            if ( m_callBack != null )
            {
                m_callBack ( m_item.Id );
            }
        }

        void InitPayRuby ()
        {
            // Only Once items show the ruby amount block; every other type hides it.
            switch ( m_item.Type )
            {
                case PaymentItem.TypeEnum.Once:
                    {
                        m_pay_ruby_obj.SetActive(true);

                        m_pay_ruby_value.text = m_item.ChargeRuby.ToString ( );
                    }
                    break;

                default:
                    {
                        m_pay_ruby_obj.SetActive ( false );
                    }
                    break;
            }
        }

        void InitFlag ()
        {
            // The top-left hint appears only for GrowthPlan, with its text taken from the payment
            // language table.
            if ( m_item.Type == PaymentItem.TypeEnum.GrowthPlan )
            {
                m_topLeftHint_obj.SetActive ( true );
                m_topLeftHint_value.text = LanguageManager.Instance.GetText ( "payment", "growFuliTip" );
            }
            else
            {
                m_topLeftHint_obj.SetActive ( false );
            }

            // Month cards and growth plans show a flag sprite. Once items show a remaining-count
            // label instead. Any other type leaves the flag objects unchanged.
            switch ( m_item.Type )
            {
                case PaymentItem.TypeEnum.MonthCard1:
                case PaymentItem.TypeEnum.MonthCard2:
                case PaymentItem.TypeEnum.GrowthPlan:
                    {
                        m_flag_obj.SetActive ( true);

                        m_sp_flag_img.gameObject.SetActive(true);

                        m_muli_obj.SetActive ( false );

                        m_sp_flag_img.spriteName = FlagSpIconName ( m_item.Type );
                    }
                    break;

                case PaymentItem.TypeEnum.Once:
                    {
                        // Example: GiftRemain 3 shows the flag, hides the sprite and fills the
                        // LimitCount text with 3. GiftRemain 0 hides the flag and ends the case at
                        // the next line.
                        m_flag_obj.SetActive ( m_item.GiftRemain > 0 );

                        if ( m_item.GiftRemain == 0 ) break;

                        m_sp_flag_img.gameObject.SetActive ( false );

                        m_muli_obj.SetActive ( true );

                        m_muli_limit_value.text = string.Format ( LanguageManager.Instance.GetText ( "payment", "LimitCount" ), m_item.GiftRemain );
                    }
                    break;
            }
        }

        void InitIcon ()
        {
            m_pay_icon.spriteName = PayIconName ( m_item );
            // Resizes the widget to the chosen sprite's own pixel size, because the icon name
            // changes with the item.
            m_pay_icon.MakePixelPerfect ( );
        }

        void InitGift ()
        {
            // The gift block is shown only when FreeRuby is positive, but its text is set in every
            // case.
            m_gift_obj.SetActive ( m_item.FreeRuby > 0 );

            m_gift_value.text = m_item.FreeRuby.ToString ( );
        }

        void InitPayValue ()
        {
            m_pay_value.text = m_item.MoneyStr;
        }

        //ico->Flag sp图标名
        static string FlagSpIconName ( PaymentItem.TypeEnum type )
        {
            // Types without a flag get an empty name. InitFlag calls this only for the three types
            // listed here.
            switch ( type )
            {
                case PaymentItem.TypeEnum.MonthCard1:
                    {
                        return "chongzhi_img_putongyueka";
                    }
                case PaymentItem.TypeEnum.MonthCard2:
                    {
                        return "chongzhi_img_zhizunyueka";
                    }
                case PaymentItem.TypeEnum.GrowthPlan:
                    {
                        return "chongzhi_img_fuli";
                    }

            }

            return string.Empty;
        }

        //icon图标
        static string PayIconName ( PaymentItem item )
        {
            // Month cards and growth plans have fixed icons, Once items pick an icon by Sort, and
            // any other type gets an empty name.
            switch ( item.Type )
            {
                case PaymentItem.TypeEnum.MonthCard1:
                    {
                        return "chongzhi_img_tubiao2";
                    }
                case PaymentItem.TypeEnum.MonthCard2:
                    {
                        return "chongzhi_img_tubiao3";
                    }

                case PaymentItem.TypeEnum.GrowthPlan:
                    {
                        return "chongzhi_img_tubiao4";
                    }

                case PaymentItem.TypeEnum.Once:
                    {
                        return PayOnceIconName ( item );
                    }
            }

            return string.Empty;
        }

        static string PayOnceIconName ( PaymentItem item )
        {
            // Example with the nine-entry table: Sort 2 returns index 2, the third name. Sort 9
            // and Sort 20 both return index 8, the last name.
            if ( item.Sort >= m_payOnceIconNames.Length )
            {
                return m_payOnceIconNames [ m_payOnceIconNames.Length - 1 ];
            }

            return m_payOnceIconNames [ item.Sort ];
        }
    }
}
