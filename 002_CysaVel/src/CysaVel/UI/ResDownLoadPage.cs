/*
 * Shows the progress of the background resource-pack download held by AssetExpandUpdateManager,
 * and lets the player pause or resume it. DoOpen fills the static texts and picks the first
 * unfinished pack. Update then polls the manager every 0.3 seconds and redraws the network type,
 * current map, speed, size and slider for the pack numbered curDownloadPackNum. Once
 * curDownloadPackNum passes MaxDownLoadPackCount, the page switches to its finished state and the
 * button closes it. The page reads the manager's state, and the only things it changes are
 * isForceUpdate and the resource red-tip state.
 */
using UnityEngine;
namespace CysaVel.UI
{
    public class ResDownLoadPage : UIPage
    {
        public UILabel m_curNetLab;
        public UILabel m_curNetText;
        public UILabel m_curResLab;
        public UILabel m_curResText;
        public UILabel m_curSpeed;
        public UILabel m_curSize;
        public UISlider m_slider;
        public UILabel m_downOK;
        public GameObject m_downNotOK;
        public UILabel m_des1;
        public UILabel m_des2;
        public UILabel m_des3;
        public UILabel m_btnText;
        bool isDownLoad = false;
        float m_curSliderValue = 0;

        /// <summary>
        /// Seconds gathered since the last redraw; Update does its work only once this reaches 0.3.
        /// </summary>
        float passed_times = 0;

        /// <summary>
        /// Set in Awake; every other method dereferences it without a null check.
        /// </summary>
        private AssetExpandUpdateManager expandUpdate;

        private void Awake()
        {
            expandUpdate = AssetExpandUpdateManager.Instance;
        }
        void Update()
        {
            passed_times += Time.deltaTime;
            // Throttles the redraw: at 60 frames per second the body runs about every 18 frames.
            // Resetting to 0 instead of subtracting 0.3 drops the overshoot, so the real interval
            // is slightly longer.
            if (passed_times < 0.3f)
            {
                return;
            }
            passed_times = 0;

            // Nothing is redrawn while the download is stopped, so the labels keep their last
            // values until it resumes or the page is opened again.
            if (!expandUpdate.isStopDownload)
            {
                if (expandUpdate.bigAssetDict.ContainsKey(expandUpdate.curDownloadPackNum))
                {
                    // A key that is present but holds a null value is skipped for this tick.
                    if (expandUpdate.bigAssetDict[expandUpdate.curDownloadPackNum] != null)
                    {
                        SetCurDownLoad(expandUpdate.bigAssetDict[expandUpdate.curDownloadPackNum]);
                    }
                }
                else
                {
                    // With no entry for the current pack number, the entry at MaxDownLoadPackCount
                    // + 1 is shown and the slider is forced full.
                    SetCurDownLoad(expandUpdate.bigAssetDict[expandUpdate.MaxDownLoadPackCount + 1]);
                    m_slider.value = 1;
                }
            }
        }
        protected override void DoOpen()
        {
            base.DoOpen();
            Init();
        }
        public void Init()
        {
            InitText();
            bool hasOk = false;

            // Picks the first pack, in the dictionary's enumeration order, whose downloaded size
            // differs from its total size.
            foreach (var pair in expandUpdate.bigAssetDict)
            {
                if (pair.Value.downSize != pair.Value.totalSize)
                {
                    SetCurDownLoad(pair.Value);
                    hasOk = true;
                    break;
                }
            }
            if (!hasOk)
            {
                // When every pack is complete, falls back to the entry whose key equals the
                // dictionary's count.
                SetCurDownLoad(expandUpdate.bigAssetDict[expandUpdate.bigAssetDict.Count]);
            }

        }
        void SetCurDownLoad(BigAsset asset)
        {

            // A missing pack logs a localized error and leaves every label unchanged.
            if (asset == null)
            {
                E_Debug.Error(LanguageManager.Instance.GetText("resDownLoad", "notfind"));
                return;
            }
            m_curNetText.text = !expandUpdate.IsMobileNet ? LanguageManager.Instance.GetText("login", "netWifi") : LanguageManager.Instance.GetText("login", "netMobile");                   //"非WIFI";
            m_curResText.text = asset.curMap;
            // Past the last pack number, the page shows the finished message, hides the
            // in-progress group and relabels the button, and it skips the speed and size.
            if (expandUpdate.curDownloadPackNum > expandUpdate.MaxDownLoadPackCount)
            {
                if (m_downOK != null)
                {
                    m_downOK.text = LanguageManager.Instance.GetText("resDownLoad", "downOver");
                    m_downOK.gameObject.SetActive(true);
                }
                if (m_downNotOK != null)
                {
                    m_downNotOK.SetActive(false);
                }

                m_btnText.text = LanguageManager.Instance.GetText("resDownLoad", "downOK");

                return;
            }

            // downloadSpeed is shown as kb/s with a capped display: 250 shows "250 kb/s", anything
            // above 1000 shows "1 mb/s", and anything below 1 shows "0 kb/s".
            if (expandUpdate.downloadSpeed > 1000)
            {
                m_curSpeed.text = "1 mb/s";
            }
            else if (expandUpdate.downloadSpeed < 1)
            {
                m_curSpeed.text = "0 kb/s";
            }
            else
            {
                m_curSpeed.text = expandUpdate.downloadSpeed + " kb/s";
            }
            // A stopped download blanks the speed, which overrides the value chosen above.
            if (expandUpdate.isStopDownload)
            {
                m_curSpeed.text = string.Empty;
            }

            // The text has the form downloaded/total(loadLevel/totalPack), with both sizes
            // formatted by UIUpdateVertionPage.GetDownloadSize.
            m_curSize.text = UIUpdateVertionPage.GetDownloadSize(asset.downSize) + "/" + UIUpdateVertionPage.GetDownloadSize(asset.totalSize) + "(" + asset.loadLevel + "/" + asset.totalPack + ")";
            // A zero or negative total shows a full bar and avoids a division by zero; otherwise
            // 30 of 120 gives 0.25.
            if (asset.totalSize <= 0)
            {
                m_slider.value = 1;
            }
            else
            {
                float value = (float)asset.downSize / (float)asset.totalSize;
                m_slider.value = value;
            }
        }
        public void InitText()
        {
            m_curNetLab.text = LanguageManager.Instance.GetText("resDownLoad", "curNet");
            m_curResLab.text = LanguageManager.Instance.GetText("resDownLoad", "curRes");
            m_des1.text = LanguageManager.Instance.GetText("resDownLoad", "des1");
            m_des2.text = LanguageManager.Instance.GetText("resDownLoad", "des2");
            m_des3.text = LanguageManager.Instance.GetText("resDownLoad", "des3");
            // The button text follows the same three states that OnClickBtn handles: finished,
            // running (offer stop) and stopped (offer start).
            if (expandUpdate.curDownloadPackNum > expandUpdate.MaxDownLoadPackCount)
            {
                m_btnText.text = LanguageManager.Instance.GetText("resDownLoad", "downOK");
            }
            else
            {
                if (!expandUpdate.isStopDownload)
                {
                    m_btnText.text = LanguageManager.Instance.GetText("resDownLoad", "stop");
                }
                else
                {
                    m_btnText.text = LanguageManager.Instance.GetText("resDownLoad", "start");
                }
            }
        }
        public void OnClickBtn()
        {
            // When every pack is done, the button only closes the page.
            if (expandUpdate.curDownloadPackNum > expandUpdate.MaxDownLoadPackCount)
            {
                m_btnText.text = LanguageManager.Instance.GetText("resDownLoad", "downOK");
                Close();
                return;
            }
            // The state comes from the manager's isStopDownload, not from this page. The button
            // flips isForceUpdate and the red tip and relabels itself for the opposite action, but
            // isStopDownload itself is not set here.
            isDownLoad = !expandUpdate.isStopDownload;
            if (isDownLoad)
            {
                m_btnText.text = LanguageManager.Instance.GetText("resDownLoad", "start");
                isDownLoad = false;
                AssetExpandUpdateManager.Instance.isForceUpdate = false;
                //显示红点
                TipRedManager.Instance.SetResDownloadTipRedState(TipRedState.Show);
            }
            else
            {
                m_btnText.text = LanguageManager.Instance.GetText("resDownLoad", "stop");
                isDownLoad = true;
                AssetExpandUpdateManager.Instance.isForceUpdate = true;
                //不更新主界面的红点
                TipRedManager.Instance.SetResDownloadTipRedState(TipRedState.Hide);
            }
        }
    }
}
