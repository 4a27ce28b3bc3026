/*
 * Shows the details of one entry. DoOpen reads its id from the "id" page option and asks
 * ChatManager for its info. OnHongbaoInfoRecv then fills the labels and rebuilds a grid of result
 * cells, one per record.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UIHongbaoDetailPage : UIPage
    {
        public UILabel m_labTitle;
        public UILabel m_labZongEWord;
        public UILabel m_labZongEValue;
        public UILabel m_labContent;
        public UILabel m_labLeftCount;
        public UISprite m_iconSp; 
        public UIScrollView m_scrollView;
        public UIGrid m_grid;
        private long m_hongbaoId; 

        protected override void DoOpen()
        {
            base.DoOpen();

            // Without an "id" option, the request goes out with m_hongbaoId at its previous value,
            // which is 0 on a first open.
            if (this.GetOptionValue("id") != string.Empty)
            {
                m_hongbaoId = long.Parse(this.GetOptionValue("id"));
            }

            Init();
            RefreshHongbaoDetail(); 
        }

        private void RefreshHongbaoDetail()
        {
            ChatManager.Instance.SendGetHongbaoInfo(m_hongbaoId, OnHongbaoInfoRecv, null); 
        }

        private void OnHongbaoInfoRecv(int suc, object extraObj, object customObj)
        {
            // A nonzero suc leaves the page as it was.
            if (suc == 0)
            {
                ClientHongbaoInfo info = extraObj as ClientHongbaoInfo;
                m_labZongEValue.text = info.m_totalCoin.ToString();
                m_labContent.text = info.m_content;
                // Shown as left over total, e.g. 3 of 10 remaining gives "3/10".
                m_labLeftCount.text = string.Format("{0}/{1}", info.m_leftGrab, info.m_totalGrab);
                m_labTitle.text = string.Format(LanguageManager.Instance.GetText("Chat", "dehonbao"), info.m_playerName); 

                if (info.m_type == (int)CysaVel.PB.HongbaoRecord.HongbaoType.COIN)
                {
                    m_iconSp.spriteName = "pu_img_tongqian"; 
                }
                else
                {
                    m_iconSp.spriteName = "pu_img_yuanbao"; 
                }
                m_iconSp.MakePixelPerfect(); 

                // Old cells are removed before new ones are added, so a repeated reply does not
                // stack rows; Reposition then lays out the grid once all cells exist.
                UITools.CleanParentChlid(m_grid.gameObject);
                for (int i = 0; i < info.m_recordList.Count; i++)
                {
                    GameObject obj = UITools.CreatObj("UI/Pages/Chat/HongbaoResultCell");
                    obj.GetComponent<UIHongbaoResultCell>().Init(info.m_recordList[i]);
                    UITools.AddChild(obj, m_grid.gameObject); 
                }
                m_grid.Reposition();
            }
        }

        private void Init()
        {
            m_labZongEWord.text = LanguageManager.Instance.GetText("Chat", "zonge"); 
        }
    }
}
