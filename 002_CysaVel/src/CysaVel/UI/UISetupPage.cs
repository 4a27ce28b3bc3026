/*
 * Builds the settings page. InitPage labels the controls, restores each toggle from
 * BaseSetDataManager or from the current performance and team state, wires the click handlers, and
 * hides rows or buttons by language version, battle type and platform. Each handler writes the new
 * choice back through SaveBaseData, and most also apply it at once to audio, scene, performance,
 * team or SDK state. The picture quality and population rows are matched to their handlers by the
 * toggle GameObject's name: Low, Mid or High. The service and exchange-code buttons open other
 * pages or platform actions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class UISetupPage : UIPage
    {
        public List<UILabel> m_fixLabels;

        public List<UIToggle> m_pictureEffToggle;
        public List<UIToggle> m_populationToggle;
        public UIToggle m_musicToggle;
        public UIToggle m_soundToggle;
        public UIToggle m_friendToggle;
        public UIToggle m_othersTitleToggle;
        public UIToggle m_countryBattleSmoothToggle;
        public UIToggle m_teamAutoToggle;
        public UIToggle m_hideEffectToggle;
        public UIToggle m_simpleModelToggle;
        public UIToggle m_nightPushToggle;

        public UILabel m_nightPushLabel;

        public GameObject m_goExchangeCode;
        public GameObject m_serviceBtn;
         

        public UIScrollView m_bottomScrollView;

        protected override void DoOpen()
        {
            this.InitPage();
            base.DoOpen();
        }

        private void InitPage()
        {
           // In the VN and XM versions the service button switches user, so its caption key
           // changes to match OnConnectServiceBtn.
           string strfixLabName = (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._VN) || Main.GetCurLangueTypeIsSame(Main.VersionLangueType._XM))? "SetchangeId":"connectService";
	        // Keys pair with m_fixLabels by index, so the label list in the scene must follow this
	        // order and must not exceed its eighteen entries.
	        string[] labelKeys = new string[]
	        {
		        "pictureEffect",
		        "low",
		        "middle",
		        "high",
		        "population",
		        "low",
		        "middle",
		        "high",
		        "noMusic",
		        "noSound",
		        "noFriendRequest",
		        "noOthersTitle",
		        strfixLabName,
		        "exchangeCode",
                "countrybattlesmooth",
                    "teamAuto",
                "hideEffect",
                "simpleModel"
            };
	        for (int i = 0; i < m_fixLabels.Count; i++)
	        {
		        UILabel fixLabel = m_fixLabels[i];
		        fixLabel.text = LanguageManager.Instance.GetText("SetUp", labelKeys[i]);
	        }
	        int screenEffectLv = BaseSetDataManager.Instance.ScreenEffectLv;
	        // Each row gets its own group id, this object's instance id plus 1 or plus 2, so the
	        // quality and population rows stay separate radio groups.
	        for (int j = 0; j < m_pictureEffToggle.Count; j++)
	        {
		        UIToggle effectToggle = m_pictureEffToggle[j];
		        effectToggle.group = gameObject.GetInstanceID() + 1;
		        // Toggle j stands for performance level j + 1, so this first pass marks the toggle
		        // that matches the current level.
		        effectToggle.value = (j + 1 == (int)PerfMgrFact.Inst().GetPerfLv());
		        UIEventListener.Get(effectToggle.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnPictureEffectChange);
	        }
	        // A value of -1 means no saved quality, so the current performance level picks the
	        // toggle. Any index outside 0 to 2 falls back to 1, the middle toggle. Example: a
	        // saved level 3 gives index 2, High.
	        if (screenEffectLv == -1)
	        {
		        int toggleIndex = (int)PerfMgrFact.Inst().GetPerfLv() - 1;
		        if (toggleIndex < 0 || toggleIndex > 2)
		        {
			        toggleIndex = 1;
		        }
		        this.m_pictureEffToggle[toggleIndex].value = true;
	        }
	        else
	        {
		        int toggleIndex = screenEffectLv - 1;
		        if (toggleIndex < 0 || toggleIndex > 2)
		        {
			        toggleIndex = 1;
		        }
		        this.m_pictureEffToggle[toggleIndex].value = true;
	        }
	        int srceenPeopleCountStage = BaseSetDataManager.Instance.SrceenPeopleCountStage;
	        for (int k = 0; k < this.m_populationToggle.Count; k++)
	        {
		        UIToggle populationToggle = this.m_populationToggle[k];
		        populationToggle.group = this.gameObject.GetInstanceID() + 2;
		        UIEventListener.Get(populationToggle.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnPopulationChange);
	        }
	        // With no saved population stage, the first (Low) toggle is chosen. A saved stage maps
	        // to index stage - 1, with the same fallback to the middle toggle.
	        if (srceenPeopleCountStage == -1)
	        {
		        this.m_populationToggle[0].value = true;
	        }
	        else
	        {
		        int toggleIndex = srceenPeopleCountStage - 1;
		        if (toggleIndex < 0 || toggleIndex > 2)
		        {
			        toggleIndex = 1;
		        }
		        this.m_populationToggle[toggleIndex].value = true;
	        }
	        this.m_musicToggle.Set(BaseSetDataManager.Instance.IsOpenMusic);
	        UIEventListener.Get(this.m_musicToggle.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnMusicToggleChange);
	        this.m_soundToggle.Set(BaseSetDataManager.Instance.IsOpenSoundEffect);
	        UIEventListener.Get(this.m_soundToggle.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnSoundToggleChange);
	        this.m_friendToggle.Set(BaseSetDataManager.Instance.IsOpenAcceptFriend);
	        UIEventListener.Get(this.m_friendToggle.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnFriendToggleChange);
	        this.m_othersTitleToggle.Set(BaseSetDataManager.Instance.IsShowOtherTitle);
	        UIEventListener.Get(this.m_othersTitleToggle.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnTitleToggleChange);
	        // The team toggle is on only when the trust mode equals Agree.
	        this.m_teamAutoToggle.Set(TeamManager.Instance.TrustMode == (int)TeamEnum.TRUST_MODE.Agree);
	        UIEventListener.Get(this.m_teamAutoToggle.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnTeamAutoModeChange);
            this.m_countryBattleSmoothToggle.Set(BaseSetDataManager.Instance.IsGuoZhanFluencyMode);
            UIEventListener.Get(this.m_countryBattleSmoothToggle.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnCountryBattleSmoothMode);
            // The hide-effect row is hidden first and shown again only in a country battle scene.
            this.m_hideEffectToggle.gameObject.transform.parent.gameObject.SetActive (false);
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.CountryBattle)
            {
                this.m_hideEffectToggle.gameObject.transform.parent.gameObject.SetActive(true);
            }
            this.m_hideEffectToggle.Set(BaseSetDataManager.Instance.IsNotShowBattleEffect);
            UIEventListener.Get(this.m_hideEffectToggle.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnHideEffectMode);
            this.m_simpleModelToggle.Set(BaseSetDataManager.Instance.IsOpenSimpleModel);
            UIEventListener.Get(this.m_simpleModelToggle.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnSimpleModel);
            // Only the HG version shows the night push row, and opening the page also resends the
            // saved flag to the SDK.
            if(Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))
            {
                this.m_nightPushLabel.text = LanguageManager.Instance.GetText("SetUp", "nightPush");
                this.m_nightPushToggle.gameObject.transform.parent.gameObject.SetActive(true);
                this.m_nightPushToggle.Set(BaseSetDataManager.Instance.AllowNightPush);
                UIEventListener.Get(this.m_nightPushToggle.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnNightPushClick);
                PlatformSDK.Instance.HGAllowPushFlagAtNight(BaseSetDataManager.Instance.AllowNightPush);
            }
            else
            {
                this.m_nightPushToggle.gameObject.transform.parent.gameObject.SetActive(false);
            }
            // The exchange button can be hidden here, but the ExchangeCodeFlag check below runs
            // later and sets its final visibility.
            if(PlatformSDK.Instance.IsTempAuditHide())
            {
                 this.m_goExchangeCode.SetActive(false);
            }

            // Without customer service, the service button hides and the exchange button moves to
            // x = 0, keeping its y and z.
            if (!PlatformSDK.Instance.IsHaveKeFu())
            {
                this.m_serviceBtn.SetActive(false);
                m_goExchangeCode.transform.localPosition = new Vector3(0,m_goExchangeCode.transform.localPosition.y,m_goExchangeCode.transform.localPosition.z);
            }

            if (UserManager.Instance.ExchangeCodeFlag == 1)
            {
                m_goExchangeCode.SetActive(true);
                 
            }
            else
            {
                // When the exchange button is hidden, a service button that is still visible moves
                // to x = 0 in the same way.
                this.m_goExchangeCode.SetActive(false);
                if(m_serviceBtn.activeSelf)
                { 
                    m_serviceBtn.transform.localPosition = new Vector3(0, m_serviceBtn.transform.localPosition.y, m_serviceBtn.transform.localPosition.z);
                }
            }
        }

        /// <summary>
        /// A tip shows first; SetQuality waits one second before applying the change.
        /// </summary>
        private void OnPictureEffectChange(GameObject obj)
        {
            MonoInstance<TipsMananger>.Instance.CreateChangeEffectTip();
            StartCoroutine(SetQuality(obj));
        }

        /// <summary>
        /// The names Low, Mid and High save quality levels 1, 2 and 3 and set the matching
        /// performance level at hand priority; any other name changes nothing.
        /// </summary>
        private IEnumerator SetQuality(GameObject obj)
        {
            yield return new WaitForSeconds(1f);
            switch (obj.name)
            {
            case "Low":
                BaseSetDataManager.Instance.SaveBaseData("Screen_Effect_Lv", 1);
                PerfMgrFact.Inst().SetPerfLv(EPerfLv.eBad, EPriority.eHand);
                break;
            case "Mid":
                BaseSetDataManager.Instance.SaveBaseData("Screen_Effect_Lv", 2);
                PerfMgrFact.Inst().SetPerfLv(EPerfLv.eNormal, EPriority.eHand);
                break;
            case "High":
                BaseSetDataManager.Instance.SaveBaseData("Screen_Effect_Lv", 3);
                PerfMgrFact.Inst().SetPerfLv(EPerfLv.eGood, EPriority.eHand);
                break;
            }
            yield break;
        }

        /// <summary>
        /// The same names save population stages 1 to 3 and apply the matching view model count and
        /// MMO model cap to the current scene at once.
        /// </summary>
        private void OnPopulationChange(GameObject obj)
        {
            switch (obj.name)
            {
            case "Low":
                BaseSetDataManager.Instance.SaveBaseData("Srceen_PeopleCount_Stage", 1);
                SceneManager.Instance.sceneAreaManager.cameraAreaViewManager.SetViewModelCount(BaseSetDataManager.Instance.ScreenPeopleLow);
                SceneManager.Instance.sceneConfigData.mmoShowModelMaxCount = BaseSetDataManager.Instance.MmoShowModelLow;
                break;
            case "Mid":
                BaseSetDataManager.Instance.SaveBaseData("Srceen_PeopleCount_Stage", 2);
                SceneManager.Instance.sceneAreaManager.cameraAreaViewManager.SetViewModelCount(BaseSetDataManager.Instance.ScreenPeopleMedium);
                SceneManager.Instance.sceneConfigData.mmoShowModelMaxCount = BaseSetDataManager.Instance.MmoShowModelMedium;
                break;
            case "High":
                BaseSetDataManager.Instance.SaveBaseData("Srceen_PeopleCount_Stage", 3);
                SceneManager.Instance.sceneAreaManager.cameraAreaViewManager.SetViewModelCount(BaseSetDataManager.Instance.ScreenPeopleHeigh);
                SceneManager.Instance.sceneConfigData.mmoShowModelMaxCount = BaseSetDataManager.Instance.MmoShowModelHeigh;
                break;
            }
        }

        /// <summary>
        /// Reads the toggle's current value and saves it as 0 or 1 before switching background
        /// music. The sound, friend and title handlers below follow the same pattern.
        /// </summary>
        private void OnMusicToggleChange(GameObject obj)
        {
            if (!this.m_musicToggle.value)
            {
                BaseSetDataManager.Instance.SaveBaseData("Is_Open_Music", 0);
                AudioManager.Inst.SetBGMEnable(false);
            }
            else
            {
                BaseSetDataManager.Instance.SaveBaseData("Is_Open_Music", 1);
                AudioManager.Inst.SetBGMEnable(true);
            }
        }

        private void OnSoundToggleChange(GameObject obj)
        {
            if (!this.m_soundToggle.value)
            {
                BaseSetDataManager.Instance.SaveBaseData("Is_Open_SoundEffect", 0);
                AudioManager.Inst.SetSoundEnable(false);
            }
            else
            {
                BaseSetDataManager.Instance.SaveBaseData("Is_Open_SoundEffect", 1);
                AudioManager.Inst.SetSoundEnable(true);
            }
        }

        private void OnFriendToggleChange(GameObject obj)
        {
            if (!this.m_friendToggle.value)
            {
                BaseSetDataManager.Instance.SaveBaseData("Is_Accept_Friend", 0);
            }
            else
            {
                BaseSetDataManager.Instance.SaveBaseData("Is_Accept_Friend", 1);
            }
        }

        /// <summary>
        /// The scene's titles are refreshed after saving so they follow the new setting.
        /// </summary>
        private void OnTitleToggleChange(GameObject obj)
        {
            if (!this.m_othersTitleToggle.value)
            {
                BaseSetDataManager.Instance.SaveBaseData("Is_Show_OtherTitle", 0);
            }
            else
            {
                BaseSetDataManager.Instance.SaveBaseData("Is_Show_OtherTitle", 1);
            }
            SceneManager.Instance.RefreshOtherTitleShow();
        }
     

        /// <summary>
        /// Besides saving, sets GuoZhanMgr's fluency mode directly.
        /// </summary>
        private void OnCountryBattleSmoothMode(GameObject obj)
        {
            if (this.m_countryBattleSmoothToggle.value)
            {
                BaseSetDataManager.Instance.SaveBaseData("GuoZhan_Fluency_Mode", 1);
                GuoZhanMgr.Inst.GuoZhanFluencyMode = true;
            }
            else
            {
                BaseSetDataManager.Instance.SaveBaseData("GuoZhan_Fluency_Mode", 0);
                GuoZhanMgr.Inst.GuoZhanFluencyMode = false;
            }
        }

        /// <summary>
        /// With the toggle on, 1 is saved under Battle_Show_Effect; with it off, 0 is saved.
        /// Nothing else is applied here.
        /// </summary>
        private void OnHideEffectMode(GameObject obj)
        {
            if (this.m_hideEffectToggle.value)
            {
                BaseSetDataManager.Instance.SaveBaseData("Battle_Show_Effect", 1);
            }
            else
            {
                BaseSetDataManager.Instance.SaveBaseData("Battle_Show_Effect", 0);
            }
        }

        private void OnSimpleModel(GameObject obj)
        {
            if (this.m_simpleModelToggle.value)
            {
                BaseSetDataManager.Instance.SaveBaseData("Simple_Model", 1);
            }
            else
            {
                BaseSetDataManager.Instance.SaveBaseData("Simple_Model", 0);
            }
        }

        /// <summary>
        /// Sets the night push click.
        /// </summary>
        /// <param name="obj">Object.</param>
        private void OnNightPushClick(GameObject obj)
        {
            // Both branches save the flag and pass the toggle's value to the SDK.
            if(this.m_nightPushToggle.value)
            {
                BaseSetDataManager.Instance.SaveBaseData("Allow_Night_Push", 1);
                //sdk
                PlatformSDK.Instance.HGAllowPushFlagAtNight(this.m_nightPushToggle.value);
            }
            else
            {
                BaseSetDataManager.Instance.SaveBaseData("Allow_Night_Push", 0);
                //sdk
                PlatformSDK.Instance.HGAllowPushFlagAtNight(this.m_nightPushToggle.value);
            }
        }

        /// <summary>
        /// On maps to trust mode Agree and off maps to DisagreeState, and TeamManager handles the
        /// change.
        /// </summary>
        private void OnTeamAutoModeChange(GameObject obj)
        {
            if(this.m_teamAutoToggle.value)
            {
                TeamManager.Instance.OnTeamAutoStateChange((int)TeamEnum.TRUST_MODE.Agree);
            }
            else
            {
                TeamManager.Instance.OnTeamAutoStateChange((int)TeamEnum.TRUST_MODE.DisagreeState);
            }
        }
        /// <summary>
        /// The VN and XM versions switch user through the SDK. Other versions open the contact page
        /// when customer service exists, and enter the platform otherwise.
        /// </summary>
        public void OnConnectServiceBtn()
        {
            if(Main.GetCurLangueTypeIsSame(Main.VersionLangueType._VN) || Main.GetCurLangueTypeIsSame(Main.VersionLangueType._XM))
            {
                PlatformSDK.Instance.UserSwitch();
            }else  if(PlatformSDK.Instance.IsHaveKeFu()  )
            {
                UIPageManager.Instance.OpenPage("SetUp/UIConnectServicePage", string.Empty, true);
            }else 
            {
                PlatformSDK.Instance.EnterPlatform();
            }
        }

        /// <summary>
        /// Opens the exchange page by its resource path.
        /// </summary>
        public void OnExchangeCodeBtn()
        {
            UIPageManager.Instance.OpenPage("SetUp/UIExchangeCodePage", string.Empty, true);
        }

        
    }
}
