/*
 * Result page shown after using the gold finger. DoOpen reads the type option (1 or 2) into
 * m_type, and Init, called by UseGoldFingerBox after opening the page, stores the use count, crit
 * value and gold, then builds the one-time or ten-time layout. Both layouts position the coin
 * sprite and the amount label from their widths.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UseGoldSucceedPage : UIPage
    {
        /// <summary>
        /// The values match the type option strings 1 and 2 that UseGoldFingerBox passes.
        /// </summary>
        public enum SucceedType
        {
            OneTime = 1,
            TenTimes
        }

        public GameObject m_BigEffect;
        public UILabel m_TotalGetLb;
        public UILabel m_CountLb;
        public UILabel m_GetLb;
        public UISprite m_CoinSp;
        public UILabel m_CoinNum;
        public GameObject m_Effect;

        private SucceedType m_type;
        private int m_useGoldCount = 0;
        /// <summary>
        /// Crit multiplier in the one-time layout; crit count in the ten-time layout.
        /// </summary>
        private float m_CriteCount = 0;
        private int m_GetGoldNum = 0;

        protected override void DoOpen()
        {
            base.DoOpen();
            // With no options m_type keeps its default 0, which matches neither case in Init, so
            // Init builds nothing; int.Parse throws if the type is not a number.
            if (m_options.Count != 0)
            {
                if (int.Parse(m_options["type"]) == 1)
                {
                    m_type = SucceedType.OneTime;
                }
                if (int.Parse(m_options["type"]) == 2)
                {
                    m_type = SucceedType.TenTimes;
                }
            }
        }

        public void Init(int useGoldCount, float IsCrite, int GoldNum)
        {
            m_useGoldCount = useGoldCount;
            m_CriteCount = IsCrite;
            m_GetGoldNum = GoldNum;
            // Relies on DoOpen having set m_type before Init is called.
            switch (m_type)
            {
                case SucceedType.OneTime:
                    {
                        ShowOneTimeSucceed();
                    } break;
                case SucceedType.TenTimes:
                    {
                        ShowTenTimeSucceed();
                    } break;
            }
        }

        /// <summary>
        /// 点金一次
        /// </summary>
        private void ShowOneTimeSucceed()
        {
            m_BigEffect.SetActive(false);
            m_Effect.transform.localPosition = new Vector3(0, 55, 0);

            GameObject creatEffct = null;
            // 2 and 3 pick their own effects; 1 and any other value use the same default effect.
            if (m_CriteCount == 1)
            {
                creatEffct = UITools.CreatObj("Effect/UI/dianjinwin_tj");
            }
            else if (m_CriteCount == 2)
            {
                creatEffct = UITools.CreatObj("Effect/UI/baoji2bei_tj");
            }
            else if (m_CriteCount == 3)
            {
                creatEffct = UITools.CreatObj("Effect/UI/baoji3bei_tj");
            }
            else
            {
                creatEffct = UITools.CreatObj("Effect/UI/dianjinwin_tj");
            }
            if (creatEffct != null)
            {
                UITools.AddChildSafe(creatEffct, m_Effect);
            }
            m_CountLb.gameObject.SetActive(false);
            m_GetLb.gameObject.SetActive(false);
            m_CoinNum.text = "+" + m_GetGoldNum;

            // Puts the coin sprite left of centre and the amount just right of it using half
            // widths; e.g. a sprite of 40 and an amount of 100 place the sprite at -120/2 - 20 +
            // 15 = -65 and the amount at -65 + 20 + 50 = 5.
            float coinSpWidth = m_CoinSp.width + 80;
            float coinLocalX = -coinSpWidth / 2 - m_CoinSp.width / 2 + 15;
            float coinLocalY, coinLocalZ;
            coinLocalY = m_CoinSp.transform.localPosition.y;
            coinLocalZ = m_CoinSp.transform.localPosition.z;

            m_CoinSp.transform.localPosition = new Vector3(coinLocalX, coinLocalY, coinLocalZ);

            coinLocalX = m_CoinSp.transform.localPosition.x + m_CoinSp.width/2 + m_CoinNum.width/2;
            m_CoinNum.transform.localPosition = new Vector3(coinLocalX, coinLocalY, coinLocalZ);
        }

        /// <summary>
        /// 点金十次
        /// </summary>
        private void ShowTenTimeSucceed()
        {
            m_BigEffect.SetActive(true);
            // Old children are removed first so that repeated calls don't stack effects.
            UITools.CleanParentChlid(m_BigEffect);
            GameObject creatEffect = UITools.CreatObj("Effect/UI/dianjinbigwin_tj");
            UITools.AddChildSafe(creatEffect, m_BigEffect);
            m_Effect.transform.localPosition = new Vector3(0, 55, 0);

            m_TotalGetLb.text = LanguageManager.Instance.GetText("shop", "totalGet");
            // The format arguments are the use count and then the crit count.
            m_CountLb.text = string.Format(LanguageManager.Instance.GetText("shop", "useGoldCountAndCriteCount"), m_useGoldCount, m_CriteCount);
            m_CoinNum.text = m_GetGoldNum.ToString();

            // This is the full width of the label plus the sprite; e.g. 80 and 40 give 120, so the
            // label goes to -60, the sprite to -60 + 60 = 0 and the amount to 0 + 20 + half its
            // own width.
            float getTotalHalfWidth = m_GetLb.width + m_CoinSp.width;
            float getGoldPanelLocalX = -getTotalHalfWidth / 2;
            float getLocalY,getLocalZ;
            getLocalY = m_GetLb.transform.localPosition.y;
            getLocalZ = m_GetLb.transform.localPosition.z;

            //放置获得4个字位置
            m_GetLb.transform.localPosition = new Vector3(getGoldPanelLocalX, getLocalY, getLocalZ);
            getGoldPanelLocalX = m_GetLb.transform.localPosition.x + getTotalHalfWidth / 2; 
            m_CoinSp.transform.localPosition = new Vector3(getGoldPanelLocalX, getLocalY, getLocalZ);

            getGoldPanelLocalX = m_CoinSp.transform.localPosition.x + m_CoinSp.width / 2 + m_CoinNum.width / 2;
            m_CoinNum.transform.localPosition = new Vector3(getGoldPanelLocalX, getLocalY, getLocalZ);
        }
    }
}
