/*
 * A dialog for a union's join policy and minimum level. DoOpen loads the three policy texts and
 * computes how many level steps exist, so it must run before InitData, which shows the current
 * setting. The arrow buttons cycle both indexes with wrap-around. ConfirmBtn sends the two indexes
 * to UnionManager; on success the callback runs and the dialog closes.
 */
using UnityEngine;
using CysaVel;
using CysaVel.UI;
using CysaVel.PB;
public class LimitSettingBox : UIPage {
    public UILabel m_LimitDesc;
    public UILabel m_LimitLevel;

    public UILabel applyTypeLab;
    public UILabel limitTypeLab;
    public UILabel descLab;

    public UILabel okbtnLab;
    public UILabel cancelbtnLab;
    private int descIndex;
    private int levelIndex;
    /// <summary>
    /// Highest level index: one step per 5 levels above 20.
    /// </summary>
    private int length;
    private string[] desc = new string[3];
    
    private Void_Void m_CheckCallBack;

    protected override void DoOpen() {
        base.DoOpen();
        desc[0] = LanguageManager.Instance.GetText("union", "freejoin");
        desc[1] = LanguageManager.Instance.GetText("union", "checkjoin");
        desc[2] = LanguageManager.Instance.GetText("union", "refusejoin");
        // Integer division, e.g. a max level of 100 gives (100 - 20) / 5 = 16, so indexes run 0–16
        // and 16 means level 100.
        length = (UserManager.Instance.GetPlayerMaxLevel() - 20) / 5;
    }

    /// <summary>
    /// descInx must be 0–2. A limitInx of 0 means no level limit; any other value shows limitInx *
    /// 5 + 20, e.g. 3 shows level 35.
    /// </summary>
    public void InitData(int descInx, int limitInx) {
        applyTypeLab.text = LanguageManager.Instance.GetText("union", "applyType");
        limitTypeLab.text = LanguageManager.Instance.GetText("union", "limitType");
        descLab.text = LanguageManager.Instance.GetText("union", "limitDesc");
        okbtnLab.text = LanguageManager.Instance.GetText("common", "OK");
        cancelbtnLab.text = LanguageManager.Instance.GetText("common", "cancel");
        m_LimitDesc.text = desc[descInx];
        if (limitInx == 0) {
            m_LimitLevel.text = LanguageManager.Instance.GetText("union", "noLimit");
        } else {
            m_LimitLevel.text = (limitInx * 5 + 20).ToString() + LanguageManager.Instance.GetText("battle_result", "lvtitle");
        }
       descIndex = descInx;
       levelIndex = limitInx;
    }

    public void AddDelegate(Void_Void callback) {
        m_CheckCallBack = callback;
    }
    public void DescLeftClick() {
        // Wraps from the first policy to the last; DescRightClick wraps the other way.
        if (descIndex > 0) {
            descIndex--;
        } else if(descIndex == 0) {
            descIndex = 2;
        }
        m_LimitDesc.text = desc[descIndex];
    }

    public void DescRightClick() {
        if (descIndex < 2) {
            descIndex++;
        } else if(descIndex == 2) {
            descIndex = 0;
        }
        m_LimitDesc.text = desc[descIndex];
    }

    public void LevelLeftClick() {
        // Steps down one level index, wrapping from 0 (no limit) to length, the highest level.
        if (levelIndex > 0) {
            levelIndex--;
        } else if (levelIndex == 0) {
            levelIndex = length;
        }
        if (levelIndex == 0) {
            m_LimitLevel.text = LanguageManager.Instance.GetText("union", "noLimit");
        } else {
            m_LimitLevel.text = (levelIndex * 5 + 20).ToString() + LanguageManager.Instance.GetText("battle_result", "lvtitle");
        }
    }

    public void LevelRightClick() {
        // Steps up one level index, wrapping from length back to 0 (no limit).
        if (levelIndex < length) {
            levelIndex++;
        } else if (levelIndex == length) {
            levelIndex = 0;
        }
        if (levelIndex == 0) {
            m_LimitLevel.text = LanguageManager.Instance.GetText("union", "noLimit");
        } else {
            m_LimitLevel.text = (levelIndex * 5 + 20).ToString() + LanguageManager.Instance.GetText("battle_result", "lvtitle");
        }
    }

    public void ConfirmBtn() {
        // Sends the indexes, not the levels or texts; the reply goes to LimitSettingCallBack.
        UnionManager.Instance.LimitSetting(descIndex, levelIndex,LimitSettingCallBack);
       
    }

    private void LimitSettingCallBack(int errorCode, object extraObj, object customObj) {
        // Here the caller's callback runs before Close; a nonzero code keeps the dialog open.
        if (errorCode == 0) {
            if (m_CheckCallBack != null) {
                m_CheckCallBack();
            }
            Close();
        }
    }

    /// <summary>
    /// Closes without sending, so changes made with the arrows are not submitted.
    /// </summary>
    public void CancelBtn() {
      Close();
    }
}
