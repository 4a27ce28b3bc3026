/*
 * Hero treasure-equip screen built on UINetTalisman. Show picks a hero from a linked hero list,
 * and InitHero rebuilds everything for that hero. This covers the equipped icon, the model with
 * its particles and voice line, the stars, and a scrolling grid of treasures the hero can use.
 * Selecting a row refreshes the details panel and the equip, unequip and smash buttons. Button
 * clicks send requests through the base class, whose overridden callbacks update TalismanManager
 * and redraw. curHero, curClickModel and curClickData hold the shared selection that every handler
 * reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;


public class TalismanEquip : UINetTalisman
{
    public UILabel smashBtnLeftLabel;
    public UILabel equipBtnLabel;
    public UILabel unEquipBtnLabel;

    public GameObject heroModelParent;

    public GameObject equipBtnObj;
    public GameObject unEquipBtnObj;
    public GameObject smashBtnObj;
    public GameObject lockObj;

    public GameObject modelClone;
    public GameObject emptyClone;
    public UIGrid leftGrid;
    public UIScrollView m_scrollView;

    public CysaVel.UI.BackpackIcon curEquipTalisman;
    public GameObject detailParent;
    public GameObject lockTipsObjParent;

    public UIWidget m_HeroStars;
    StarList m_Stars;
    public UISprite m_HeroNameSp;
    public UISprite m_HeroType;

    GameObject lockTipsObj;
    public TalismanDetails detailsPanel;

    List<HeroLinkList> heroLinkList;
    HeroLinkList curHeroLink;
    Hero curHero;
    TalismanListModel curClickModel;
    TalismanData curClickData;
    GameObject newBornHeroModel;

    private bool m_firstParticleScale=true;
    private int m_curAudioId = -1;

    void Awake()
    {
        // The click area is the model parent's parent, so a tap anywhere on that frame replays the
        // hero's voice and victory clip; OnDestroy clears the same handler.
        UIEventListener.Get(heroModelParent.transform.parent.gameObject).onClick = OnHeroModelBtnClick;
    }

    private void Start()
    {
        smashBtnLeftLabel.text = GetLanguage("smashBtnLabel");
        equipBtnLabel.text = GetLanguage("equipBtnLabel");
        unEquipBtnLabel.text = GetLanguage("unequipBtnLabel");
    }

    public override void Show()
    {
        // Reset on each Show so that the first model built afterwards scales its particles one
        // frame late.
        m_firstParticleScale = true;
        newBornHeroModel = null;
        if (heroLinkList == null)
        {
            heroLinkList = HeroLinkList.CreatLinkList();
        }
        // With no hero passed in, a curHeroLink kept from an earlier Show is reused; only when
        // none exists is the first hero in the list taken.
        if (TalismanManager.Instance.curShowHero == null)
        {
            if (curHeroLink == null)
            {
                LogFact.Inst().LogMsg("阵容界面传过来的英雄为null,应该是从背包材料打开的，现初始化为默认英雄！");
                curHeroLink = heroLinkList[0];
            }
        }
        else
        {
            // If no linked hero has a matching Id, curHeroLink keeps its earlier value.
            GetHeroLinkByHero(TalismanManager.Instance.curShowHero);
        }
        
        detailsPanel.gameObject.SetActive(false);
        InitHero(curHeroLink.data);
    }

    void OnDisable()
    {
        if (m_curAudioId!=-1&&CysaVel.AudioManager.Inst.IsPlaying(m_curAudioId))
        {
            CysaVel.AudioManager.Inst.StopSound(m_curAudioId);
        }
        
        // Rows are destroyed on disable and rebuilt by InitTalismanDataListByHero on the next
        // InitHero.
        UITools.CleanParentChlid(leftGrid.gameObject);   
    }

    private void GetHeroLinkByHero(Hero hero)
    {
        foreach (var v in heroLinkList)
        {
            if (v.data.Id == hero.Id)
            {
                curHeroLink = v;
                break;
            }
        }
    }


    /// <summary>
    /// Steps one link along the hero list and rebuilds the whole screen for that hero.
    /// </summary>
    public void ChangeHeroModelLeft()
    {
        curHeroLink = curHeroLink.previousHero;
        InitHero(curHeroLink.data);
    }

    public void ChangeHeroModelRight()
    {
        curHeroLink = curHeroLink.nextHero;
        InitHero(curHeroLink.data);
    }


    /// <summary>
    /// A null hero leaves the screen unchanged. For an unlocked hero, the equipped treasure (or
    /// null) is shown on the icon and passed to TalismanManager.InitHeroTalismanData. A locked hero
    /// shows the lock overlay and an empty icon.
    /// </summary>
    void InitHero(Hero hero)
    {
        if (hero == null)
        {
            return;
        }
        curClickData = null;
        curHero = hero;

        bool result = TalismanManager.Instance.unlockHeroList.Contains(hero.Id);
        lockObj.SetActive(!result);
        if (result)
        {
            TalismanData talismanData = TalismanManager.Instance.GetHeroEquipedTalismanData(hero.Id);
            if (talismanData != null)
            {
              curEquipTalisman.Init(talismanData.goodId, false, true, null);   
              TalismanManager.Instance.InitHeroTalismanData(talismanData, curHero, false);
            }
            else
            {
                curEquipTalisman.ClearIcon();
                TalismanManager.Instance.InitHeroTalismanData(null, curHero, false);
            }
        }
        else
        {
            curEquipTalisman.ClearIcon();
        }

        // Stops the previous hero's voice so that InitHeroModel, which ends in
        // OnHeroModelBtnClick, can start the new one; that handler returns early while a sound is
        // playing.
        if (m_curAudioId != -1 && CysaVel.AudioManager.Inst.IsPlaying(m_curAudioId))
        {
            CysaVel.AudioManager.Inst.StopSound(m_curAudioId);
        }
        InitHeroModel();
        RefreshStar(curHero.Star);
        InitTalismanDataListByHero(curHero);
    }

    void RefreshStar(int starLv)
    {
        m_Stars = CysaVel.UI.UICommon.CreatStarShow(CysaVel.UI.StarList.StarType.Hero, starLv,
                                                   m_HeroStars, CysaVel.UI.StarList.ShowType.VERTIACAL, 22f, 1, 5);
    }

    IEnumerator FristDelayedParticleScale()
    {
        yield return null;
        ParticleScale();
    }

    void ParticleScale()
    {
        // The scale factor is the x world scale of the first IMono_Player under this object, or 1
        // when there is none.
        float scaler = 1.0f;
        IMono_Player player = gameObject.GetComponentInChildren<IMono_Player>();
        if (player != null)
        {
            scaler = player.gameObject.transform.lossyScale.x;
        }
        Battle.ViewTools.ParticleScale(this.gameObject, scaler);    
    }
    
    void InitHeroModel()
    {
        // The old model is removed and the parent hidden while the new model is made, then shown
        // once its particle systems are switched on.
        UITools.CleanParentChlid(heroModelParent);
        heroModelParent.SetActive(false);
        newBornHeroModel = UITools.CreatHeroModelByHero(curHero, heroModelParent, heroModelParent.transform.parent.gameObject,true, true, CysaVel.Hero.HeroModelUseType.Talisman, true);
        
        ParticleSystem[] ps = newBornHeroModel.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem p in ps)
        {
            p.gameObject.SetActive(true);
            p.enableEmission = true;
        }
        heroModelParent.SetActive(true);
        
        UITools.PlayModelAni(curHero.Model.resoureName, newBornHeroModel, WrapMode.Loop, "idle");
        // The first model after Show is scaled through a coroutine one frame later; later models
        // are scaled at once.
        if (m_firstParticleScale)
        {
            m_firstParticleScale = false;
            StartCoroutine(FristDelayedParticleScale());
        }
        else
        {
            ParticleScale();
        }
        m_HeroType.spriteName = CysaVel.UI.UICommon.GetHeroTypeSprite(curHero.Model.careerId);
        m_HeroNameSp.spriteName = CysaVel.UI.UICommon.GetHeroNameSprByHeroId(curHero.Id);
        m_HeroNameSp.MakePixelPerfect();
        // Called directly so that each new model plays its victory clip and voice line unless one
        // is still running.
        OnHeroModelBtnClick(null);
    }

    void OnHeroModelBtnClick(GameObject obj)
    {
        if (curHero == null)
        {
            return;
        }

        // A tap while the voice or the victory clip is still running does nothing, so they never
        // overlap.
        if(CysaVel.AudioManager.Inst.IsPlaying(m_curAudioId) || UITools.IsPlaying(newBornHeroModel, UICommon.ui_victory)) 
            return;
        
        m_curAudioId = GameAudioMgr.Inst.PlayHeroSpeakAudio(curHero.Id, Battle.HeroSpeakSound.ZHENRONG);

        if (newBornHeroModel != null)
        {    
            // Starts the victory clip, passing idle and Loop as the clip and mode that follow it.
            UITools.PlayAniToOtherAniNoCross(curHero.Model.resoureName, newBornHeroModel, UICommon.ui_victory, "idle", WrapMode.Loop);     
        }
    }

    /// <summary>
    /// Splits the usable treasures into those worn by this hero, listed first, and the rest. It
    /// then picks the selected one, builds the rows, pads to four slots and scrolls so the
    /// selection shows; needMove counts the rows above it.
    /// </summary>
    void InitTalismanDataListByHero(Hero hero)
    {
        curClickData = null;
        curClickModel = null;
        List<TalismanData> talismanDatas = TalismanManager.Instance.GetHeroCanUseTalismanDatas(hero); 
        modelClone.SetActive(false);

        List<TalismanData> canEquipDatas = new List<TalismanData>();
        List<TalismanData> canUnEquipDatas = new List<TalismanData>();

        if (leftGrid != null)
        {
            UITools.CleanParentChlid(leftGrid.gameObject);
        }
        int needMove = 0;
        bool isUnEquip = true;
        foreach (TalismanData t in talismanDatas)
        {
            if (t.equippedHeroId == hero.Id)
            {
                // When LastChoseTalismanId is 0, each worn treasure overwrites the choice, so the
                // last one in the loop is selected; otherwise only the remembered id matches.
                if (TalismanManager.Instance.LastChoseTalismanId==0 || TalismanManager.Instance.LastChoseTalismanId == t.talismanId)
                {
                    isUnEquip = true;
                    curClickData = t;
                    needMove = canUnEquipDatas.Count;
                }
                canUnEquipDatas.Add(t);
            }
            else
            {
                if (TalismanManager.Instance.LastChoseTalismanId == t.talismanId)
                {
                    curClickData = t;
                    needMove = canEquipDatas.Count;
                    isUnEquip = false;
                }
                canEquipDatas.Add(t);
            }
        }
        // A selection among unworn treasures sits below all worn rows, so their count is added.
        // Example: 2 worn rows and the selection at index 1 of the rest gives needMove 3.
        if (isUnEquip==false)
        {
            needMove += canUnEquipDatas.Count;
        }
        // Fallback when nothing matched: the first worn treasure, else the first usable one, else
        // null for an empty list.
        if(curClickData==null)
        {
            if (canUnEquipDatas.Count > 0)
            {
                curClickData = canUnEquipDatas[0];
            }
            else
            {
                curClickData = talismanDatas.Count > 0 ? talismanDatas[0] : null;
            }
        }
        // Rows are named with increasing numbers from 10 in display order, worn treasures first.
        int nameNum = 10;
        foreach (TalismanData t in canUnEquipDatas)
        {
            InitItem(t, nameNum);
            nameNum++;
        }
        foreach (TalismanData t in canEquipDatas)
        {
            InitItem(t, nameNum);
            nameNum++;
        }
        // Fewer than four treasures are padded with empty slots; for example, 1 treasure gets 3
        // empties.
        if (talismanDatas.Count < 4)
        {
            for (int i = 0; i < 4 - talismanDatas.Count; i++)
            {
                InitEmpty();
            }
        }

        leftGrid.enabled = true;
        leftGrid.Reposition();
        leftGrid.repositionNow = true;
        if(talismanDatas.Count>0)
        {
            m_scrollView.ResetPosition();

            // Each row is taken as 129 units tall, so a selection with needMove 2 scrolls up by
            // 258.
            m_scrollView.MoveRelative(new Vector3(0.0f, needMove * 129, 0));
        }
        InitDetailPanel(curClickData);
    }

    void InitEmpty()
    {
        GameObject model = UITools.CreatObj(emptyClone);
        UITools.AddChild(model, leftGrid.gameObject);
        model.SetActive(true);
    }

    void InitItem(TalismanData data, int nameNum)
    {
        GameObject model = UITools.CreatObj(modelClone);
        UITools.AddChild(model, leftGrid.gameObject);
        model.name = nameNum.ToString();
        model.SetActive(true);

        TalismanListModel modelTalismanListModel = model.GetComponent<TalismanListModel>();

        if (modelTalismanListModel != null)
        {
            // A row click clears the old highlight, highlights the clicked row, makes it the
            // selection and shows its details.
            modelTalismanListModel.Init(data, (TalismanListModel _model,TalismanData _data) =>
            {
                if (curClickModel != null)
                {
                    curClickModel.SetClickBgActive(false);
                }
                _model.SetClickBgActive(true);
                curClickModel = _model;
                curClickData = _data;
                InitDetailPanel(_data);
            });
        }
        // Highlights this row during the build if it holds the chosen data; with no chosen data at
        // all, the first row built is highlighted.
        if ((curClickModel==null && curClickData==null) || (curClickData!=null && curClickData.talismanId == data.talismanId))
        {
            curClickModel = modelTalismanListModel;
            curClickModel.SetClickBgActive(true);
        }
        if (data.equippedHeroId == curHero.Id)
        {
            modelTalismanListModel.SetUnEquipFlag(true);
        }
        else
        {
            modelTalismanListModel.SetUnEquipFlag(false);   
        }
    }

    /// <summary>
    /// Handed to the details panel, and sets the red background of the selected row to the bool it
    /// receives.
    /// </summary>
    void OnFixCallBack(bool result)
    {
        if (curClickModel != null)
        {
            curClickModel.SetRedBg(result);
        }
    }

    void InitDetailPanel(TalismanData data)
    {
        if (detailsPanel != null)
        {
            detailsPanel.gameObject.SetActive(true);
            detailsPanel.Init(data,OnFixCallBack);
        }
        if (data == null)
        {
            equipBtnObj.SetActive(false);
            unEquipBtnObj.SetActive(false);
            smashBtnObj.SetActive(false);
            return;
        }
        // Remembering the id makes the same treasure selected again when the list is rebuilt, such
        // as after equipping.
        TalismanManager.Instance.LastChoseTalismanId = data.talismanId;
        // Only a treasure worn by the current hero offers unequip here.
        SetBtnActive(data.equippedHeroId == curHero.Id);
    }

    protected override void OnEuipTalismanCallback(TalismanData talisman, long unequipTalismanId)
    {
        // Updates the cached equipped treasure. When the server names a replaced treasure with a
        // nonzero id, that treasure's equippedHeroId is cleared. InitHero then rebuilds the whole
        // screen.
        SetBtnActive(true);

        if (talisman != null)
        {
            curEquipTalisman.Init(talisman.goodId, false, true, null);
        }

        curClickModel.UpdataTalismanData(talisman);

        TalismanManager.Instance.UpdateTalismanInfo(talisman);

        if (unequipTalismanId != 0 && TalismanManager.Instance.GetTalismanInfo(unequipTalismanId) != null)
        {
            TalismanData unequipTalisman = TalismanManager.Instance.GetTalismanInfo(unequipTalismanId);
            if (unequipTalisman != null)
            {
                unequipTalisman.equippedHeroId = 0;
                TalismanManager.Instance.UpdateTalismanInfo(unequipTalisman);
            }
        }

        InitHero(curHero);
    }



    /// <summary>
    /// After the removal the list is rebuilt; the remembered id no longer matches any row, so the
    /// selection falls back as in InitTalismanDataListByHero.
    /// </summary>
    protected override void OnSmashTalismanCallback(long talismanId)
    {
        TalismanManager.Instance.RemoveTalismanInfo(talismanId);
        InitTalismanDataListByHero(curHero);
    }

    /// <summary>
    /// Updates the row and the cache in place and rebuilds only the model; the list is not rebuilt,
    /// so rows keep their order.
    /// </summary>
    protected override void OnUnEuipTalismanCallback(TalismanData talisman)
    {
        curEquipTalisman.ClearIcon();
        
        TalismanManager.Instance.UpdateTalismanInfo(talisman);
        curClickModel.SetUnEquipFlag(false);
        curClickModel.UpdataTalismanData(talisman);
        SetBtnActive(false);

        TalismanManager.Instance.InitHeroTalismanData(null, curHero, false);

        InitHeroModel();
    }

    /// <summary>
    /// true means the selected treasure is on this hero, so only unequip shows; false shows equip
    /// and smash.
    /// </summary>
    void SetBtnActive(bool isEquip)
    {
        equipBtnObj.SetActive(!isEquip);
        unEquipBtnObj.SetActive(isEquip);
        smashBtnObj.SetActive(!isEquip);
    }

    public void OnClickSmash()
    {
        // The name in the prompt is read when the box opens, but the id sent is read from
        // curClickData when the answer comes.
        BoxManager.intance.CreatYesAndNoBox(GetLanguage("ok"),GetLanguage("cancel"),string.Format(GetLanguage("decomposeConfirm"), curClickData.name),delegate(bool result) {
            if (result)
            {
                SendHttpRequestSmash(curClickData.talismanId);
            }
        }, false);
    }

    public void OnClickEquip()
    {
        if (curHero == null)
        {
            LogFact.Inst().LogError("当前英雄未找到！");
            return;
        }
        SendHttpRequestEquip(curHero.Id, curClickData.talismanId);
    }

    public void OnClickUnEquip()
    {
        if (curHero == null)
        {
            LogFact.Inst().LogError("当前英雄未找到！");
            return;
        }
        SendHttpRequestUnequip(curHero.Id);
    }

    public void OnClickUnlock()
    {
        if (curHero == null)
        {
            LogFact.Inst().LogError("当前英雄未找到！");
            return;
        }

        // The lock popup is loaded once and reused on later clicks.
        if (lockTipsObj == null)
        {
            GameObject lockTipsTemplate = UITools.CreatObj("UI/Pages/Talisman/LockTipsPanel");
            lockTipsObj = UITools.AddChildSafe(lockTipsTemplate, lockTipsObjParent);
        }
        lockTipsObj.SetActive(true);
        TalismanLock t = lockTipsObj.GetComponent<TalismanLock>();
        if (t != null)
        {
            // TalismanLock itself adds the hero to unlockHeroList on success; the callback here
            // only hides the lock overlay.
            t.Init(curHero.Id,OnUnlockCallback);
        }
    }

    void OnUnlockCallback()
    {
        LogFact.Inst().LogMsg("equip :解锁宝物格子成功，英雄id为：" + curHero.Id);
        lockObj.SetActive(false);
    }

    public void OpenComposePage()
    {
        TalismanManager.Instance.OpenComposePage();
    }

    void OnDestroy()
    {
        UIEventListener.Get(heroModelParent.transform.parent.gameObject).onClick = null;
    }
}
