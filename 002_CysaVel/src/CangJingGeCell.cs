/*
 * Fills one donation cell from a CangJingGeInfo. Init picks the unlocked or locked layout and
 * writes its texts, then SetPicWithId picks images from cellId. The cell keeps the item index and
 * the two counts so that OnClickBtn can ask UnionManager for donation data, and ClickCallBack can
 * then open the donate popup with them. When the popup reports a change it calls UpdatePage, which
 * forwards to whatever the owner put in m_update, so refreshes flow from popup to cell to owner.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
public class CangJingGeCell : MonoBehaviour {

    public UISprite m_namePic;
    public UILabel m_unLockTitle;
    public UILabel m_unLockLevel;
    public UILabel m_unLockDes;

    public UITextureWrap m_texture;
    public UISprite m_cellPic;
    public UILabel m_cellTitle;
    public UILabel m_cellLevelLab;
    public UILabel m_levelNum;

    public UILabel m_juanxian;
    public List<UILabel> m_desLab;
    public UISlider m_slider;
    public UILabel m_sliderLab;

    public GameObject m_unLockObj;
    public GameObject m_lockObj;
    public UILabel m_lockCurLab;

    /// <summary>
    /// Zero-based index, itemId minus one, so item 1 is index 0; OnClickBtn and ClickCallBack add
    /// the one back before sending it out.
    /// </summary>
    private int cellId;
    private bool isUnLock;    
    /// <summary>
    /// Counts taken by Init and handed unchanged to the donate popup.
    /// </summary>
    private int m_lastTimes;
    private int m_maxTimes;
    /// <summary>
    /// Set by the owner to be told when the donate popup reports a change; UpdatePage calls it only
    /// when it is non-null.
    /// </summary>
    public CallBack m_update;
    public delegate void CallBack();

    /// <summary>
    /// Must run before the cell is clicked, since cellId and the counts used by OnClickBtn and
    /// ClickCallBack are set here.
    /// </summary>
    public void Init(CangJingGeInfo info,int times,int maxTimes) {
        isUnLock = info.isUnlock;
        cellId = info.itemId - 1;
        this.m_lastTimes = times;
        this.m_maxTimes = maxTimes;
        m_juanxian.text = LanguageManager.Instance.GetText("lastZh", "donateLab");
        if (isUnLock) {
            m_unLockObj.SetActive(true);
            m_lockObj.SetActive(false);
            m_cellTitle.text = info.itemTitle;
            m_cellLevelLab.text = string.Format(LanguageManager.Instance.GetText("union", "cellLevelLab"), info.itemLevel);
            // There is one label per description entry, so itemDesc may not hold more entries than
            // m_desLab; labels past the count are left as they were.
            for (int i = 0; i < info.itemDesc.Count; i++) {
                m_desLab[i].gameObject.SetActive(true);
                // A positive nextNum shows the current value, an arrow and the next value inside
                // an NGUI color span; otherwise only the current value shows. Index 3 is the only
                // item written as percents, e.g. curNum 5 and nextNum 8 give "desc: 5% → 8%" plus
                // the color tags.
                if (info.itemDesc[i].nextNum > 0) {
                    if (cellId == 3)
                        m_desLab[i].text = info.itemDesc[i].desc + ": " + info.itemDesc[i].curNum.ToString() + "% → [69cb67]" + info.itemDesc[i].nextNum.ToString() + "%[-]";
                    else
                        m_desLab[i].text = info.itemDesc[i].desc + ": " + info.itemDesc[i].curNum.ToString() + " → [69cb67]" + info.itemDesc[i].nextNum.ToString() + "[-]";
                } else {
                    if (cellId == 3)
                        m_desLab[i].text = info.itemDesc[i].desc + ": " + info.itemDesc[i].curNum.ToString() + "%";
                    else
                        m_desLab[i].text = info.itemDesc[i].desc + ": " + info.itemDesc[i].curNum.ToString();
                }
            }
            // Float division gives the slider a fraction, e.g. 30 of 120 experience gives 0.25 and
            // the text "30/120".
            m_slider.value = (float)info.currentExp / (float)info.maxExp;
            m_sliderLab.text = info.currentExp.ToString() + "/" + info.maxExp.ToString();
        } else {
            m_unLockObj.SetActive(false);
            m_lockObj.SetActive(true);
            m_unLockTitle.text = info.itemTitle;
            // Level 1 uses the plain unlock text. Above level 1, unlockDesc must parse as an
            // integer, and a value of 0 selects the max-level text instead of the next unlock
            // requirement.
            if (info.itemLevel > 1) {
                int unlockLevel = int.Parse(info.unlockDesc);
                if (unlockLevel == 0) {
                    m_unLockLevel.text = string.Format(LanguageManager.Instance.GetText("union", "hadMaxLevel"));
                } else {
                    m_unLockLevel.text = string.Format(LanguageManager.Instance.GetText("union", "upUnLockLevel"), info.unlockDesc);
                }
            } else {
                m_unLockLevel.text = string.Format(LanguageManager.Instance.GetText("union", "unLockLevel"), info.unlockDesc);
            }
            m_unLockDes.text = info.levelUpDesc;
            // The label is rebuilt from empty. Each pass appends the entry after the text built so
            // far, puts a new color-tag opener in front of the whole string and writes it back, so
            // after the loop the label holds every entry.
            m_lockCurLab.text = string.Empty;
            string x = m_lockCurLab.text;
            for (int i = 0; i < info.itemDesc.Count; i++) {
                if (cellId == 3) {
                    x = "[9BACB7FF]" + x + LanguageManager.Instance.GetText("CommonLangue", "now") + info.itemDesc[i].desc + ":[-] [69cb67]" + info.itemDesc[i].curNum.ToString()+"%[-] ";
                } else {
                    x = "[9BACB7FF]" + x + LanguageManager.Instance.GetText("CommonLangue", "now") + info.itemDesc[i].desc + ":[-] [69cb67]" + info.itemDesc[i].curNum.ToString() + "[-] ";
                }                
                m_lockCurLab.text = x;
            }
        }
        // Runs for both layouts, after cellId has been set.
        SetPicWithId();
    }

    /// <summary>
    /// Chooses the name sprite, background texture and cell sprite from cellId; indexes 1 and 2
    /// share the same images. An index outside 0–3 keeps the computed default texture, e.g. 4 gives
    /// "banghui_img_xinzeng_33", and leaves both sprite names empty.
    /// </summary>
    private void SetPicWithId() {        
        m_namePic.gameObject.SetActive(true);
        string namepic = string.Empty;

        string texturepic = "banghui_img_xinzeng_" + (29 + cellId);
        string cellpic = string.Empty;
        switch (cellId) {
            case 0:
                cellpic = "banghui_img_xinzeng_03";
                texturepic = "banghui_img_xinzeng_29";
                namepic = "banghui_img_b05";
                break;
            case 1:
                cellpic = "banghui_img_xinzeng_05";
                texturepic = "banghui_img_xinzeng_30";
                namepic = "banghui_img_b06";
                break;
            case 2:
                cellpic = "banghui_img_xinzeng_05";
                texturepic = "banghui_img_xinzeng_30";
                namepic = "banghui_img_b06";
                break;
            case 3:
                cellpic = "banghui_img_xinzeng_08";
                texturepic = "banghui_img_xinzeng_31";
                namepic = "banghui_img_puls_xinzeng";
                break;
        }
        m_namePic.spriteName = namepic;
        // The texture is loaded by path under the Union folder rather than as an atlas sprite.
        m_texture.ResourcePath = "Union/" + texturepic;
        m_cellPic.spriteName = cellpic;
    }

    public void OnClickBtn() {
        // Sends the one-based item id back to UnionManager; the reply arrives in ClickCallBack.
        UnionManager.Instance.OpenDonate(cellId + 1, ClickCallBack);
    }

    public void ClickCallBack(int errorCode, object extraObj, object customObj) {
        // Only a zero error code opens the popup; extraObj is expected to be a DonateInfo.
        if (errorCode == 0) {
            DonateInfo dInfo = extraObj as DonateInfo;
            UIUnionDonatePopPage donatePage = UIPageManager.Instance.OpenPage("Union/UnionDonatePop", string.Empty) as UIUnionDonatePopPage;
            // Hooked before Init so the popup can report through this cell to m_update.
            donatePage.m_update = new UIUnionDonatePopPage.CallBack(UpdatePage);
            donatePage.Init(cellId + 1, m_lastTimes, m_maxTimes, dInfo);
        }
    }

    public void UpdatePage() {
        if (m_update != null) {
            m_update();
        }
    }
}
