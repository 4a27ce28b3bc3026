/*
 * Drives the battle minimap for the country-war and `RexueBattle` modes. It sets up the map bounds
 * from two scene points, shows the five capture flags with their state, and places a marker for
 * each player position received from the server. `OnOpen` must run first: it sets up the map and
 * the two root objects, creates the flags, and subscribes to the small-map packet, the flag update
 * callback, and the flag-target scene event. `OnClose` removes those subscriptions and destroys
 * the root objects. `OnFlagUpdate` refreshes all five flags from `GuoZhanMgr`. In `RexueBattle` it
 * highlights whichever capture stage comes next. `ShowTipsByFlag` pops a message when the
 * attacking side targets a flag before the flags that come before it are taken.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel.UI;
using CysaVel.PB;

namespace CysaVel
{
     public class UII_GuozhanMiniMap : MonoBehaviour
    {
        public UILabel titleTxt;

        public UIMiniMap m_minimap;
        public NJGMap m_njgMap;

        public GameObject m_flagAnchorMain;
        public GameObject m_flagAnchorLeft;
        public GameObject m_flagAnchorRight;
        public GameObject m_flagAnchorMid;
        public GameObject m_flagAnchorOut;

        public MiniMapFlag m_flagMain;
        public MiniMapFlag m_flagLeft;
        public MiniMapFlag m_flagRight;
        public MiniMapFlag m_flagMid;
        public MiniMapFlag m_flagOut;

        public GameObject m_jinObj;
        public GameObject m_qiObj;

        public UILabel m_jinNumLab;
        public UILabel m_qiNumLab;

        public UILabel m_jinNameLab;
        public UILabel m_qiNameLab;

        /// <summary>
        /// Holds the five flags in creation order so they can be recoloured together.
        /// </summary>
        List<MiniMapFlag> m_flagList = new List<MiniMapFlag>();

        GameObject centerGo;
        GameObject mapItemAnchor;

        /// <summary>
        /// These counts rise only when a new player marker is created and are never lowered, so
        /// they total every player seen since the window opened.
        /// </summary>
        private int qiPerosonNum = 0;
        private int jinPersonNum = 0;
        /// <summary>
        /// Maps a player guid to the marker object under `mapItemAnchor`, so repeated packets move
        /// an existing marker instead of adding another.
        /// </summary>
        Dictionary<long, GameObject> m_mapItems = new Dictionary<long, GameObject> { };

        public void OnOpen()
        {
            titleTxt.text = LanguageManager.Instance.GetText("countryWar", "zhuzhanqi"); 
            m_jinNameLab.text = LanguageManager.Instance.GetText("playerInfo", "countryJin");
            m_qiNameLab.text = LanguageManager.Instance.GetText("playerInfo", "countryQi");

            //MasterMapTexture
            string mBattery = "NoAtlasPicture/AreaMap/guozhan";
            Texture2D _img = Resources.Load(mBattery, typeof(Texture2D)) as Texture2D;
            NJGMap.instance.mapTexture = _img;
            NJGMap.instance.userMapTexture = _img;

            // The two scene points mark opposite corners of the map area. Their midpoint is the
            // map centre.
            DictScenePointManager.Model model = DictScenePointManager.Instance.GetModel("guozhan" , 9001);
            DictScenePointManager.Model model1 = DictScenePointManager.Instance.GetModel("guozhan", 9002);
            Vector3 v = new Vector3(model.positionx, model.PositionY, model.positionz);
            Vector3 v1 = new Vector3(model1.positionx, model1.PositionY, model1.positionz);
            Vector3 vc = (v + v1) * 0.5f;

            // Created once per open and left at the scene root. The minimap follows this fixed
            // point instead of the player, so the whole battlefield stays framed.
            if (centerGo == null)
            {
                centerGo = new GameObject();
                centerGo.transform.localPosition = vc;
                centerGo.name = "MapCenter";
                centerGo.transform.parent = null;
            }
            // Parent of every player marker created in `OnSmallMapInfo`, and destroyed together
            // with them in `OnClose`.
            if (mapItemAnchor == null)
            {
                mapItemAnchor = new GameObject();
                mapItemAnchor.name = "MapItemAnchor";
                mapItemAnchor.transform.parent = null;
            }
            m_njgMap.generateAtStart = true;
            m_njgMap.generateMapTexture = false;
            m_njgMap.setBoundsManually = true;
            // Bounds span the absolute x and z distance between the two points, with a fixed
            // height of 80. Example: points (100,0,40) and (-60,0,-20) give centre (20,0,10) and
            // bounds (160,80,60).
            m_njgMap.customBoundsCenter = (v + v1) * 0.5f;
            Vector3 ceter = v - v1;
            m_njgMap.customBounds = new Vector3(Mathf.Abs(ceter.x), 80, Mathf.Abs(ceter.z));

            // The map is generated after the bounds are set, because it reads them. `UpdateBounds`
            // runs after the target is assigned.
            NJGMap.instance.GenerateMap();

            m_minimap.target = centerGo.transform;
            m_minimap.zoom = 1;
            m_minimap.isIconAlwaysVisible = true;
            NJGMap.instance.UpdateBounds();

            InitFlag();

            // In `RexueBattle` the per-country headcount panels are hidden, matching
            // `OnSmallMapInfo`, which only writes the counts in `CountryBattle`.
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.RexueBattle)
            {
                m_jinObj.SetActive(false);
                m_qiObj.SetActive(false);
            }
           
            SCWarSmallMapInfoHandler.s_callback += this.OnSmallMapInfo;
            GuoZhanMgr.Inst.m_flagUpdateCb += OnFlagUpdate;
            SceneEventManager.Register(SceneEvent.Type.SEvt_Country_Flag_Target, new SceneEventManager.EventHandler(this.ShowTipsByFlag));  
        }

        /// <summary>
        /// Each flag is a new prefab instance under its anchor, with the main flag at 0.8 scale and
        /// the others at 0.6. Calling this twice would add a second set of flags to `m_flagList`.
        /// </summary>
        public void InitFlag()
        {
            GameObject flagMainObj = UITools.CreatObj("UI/Pages/Home/MiniMapFlag");
            UITools.AddChild(flagMainObj, m_flagAnchorMain);
            flagMainObj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            m_flagMain = flagMainObj.GetComponent<MiniMapFlag>();
            
            m_flagList.Add(m_flagMain);

            GameObject flagLeftObj = UITools.CreatObj("UI/Pages/Home/MiniMapFlag");
            UITools.AddChild(flagLeftObj, m_flagAnchorLeft);
            flagLeftObj.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            m_flagLeft = flagLeftObj.GetComponent<MiniMapFlag>();
            
            m_flagList.Add(m_flagLeft);

            GameObject flagRightObj = UITools.CreatObj("UI/Pages/Home/MiniMapFlag");
            UITools.AddChild(flagRightObj, m_flagAnchorRight);
            flagRightObj.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            m_flagRight = flagRightObj.GetComponent<MiniMapFlag>();
            
            m_flagList.Add(m_flagRight);

            GameObject flagMidObj = UITools.CreatObj("UI/Pages/Home/MiniMapFlag");
            UITools.AddChild(flagMidObj, m_flagAnchorMid);
            flagMidObj.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            m_flagMid = flagMidObj.GetComponent<MiniMapFlag>();
            
            m_flagList.Add(m_flagMid);

            GameObject flagOutObj = UITools.CreatObj("UI/Pages/Home/MiniMapFlag");
            UITools.AddChild(flagOutObj, m_flagAnchorOut);
            flagOutObj.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            m_flagOut = flagOutObj.GetComponent<MiniMapFlag>();
            
            m_flagList.Add(m_flagOut);

            foreach (MiniMapFlag flag in m_flagList)
            {
                flag.SetFlagType(MiniMapFlag.FlagType.RED);
            }
        }

        /// <summary>
        /// Fetches each flag's latest state by its `DictFlagNoEnum` id and passes it to the
        /// matching `MiniMapFlag`.
        /// </summary>
        public void OnFlagUpdate()
        {
            {
                SceneWarFlag flagInfo = GuoZhanMgr.Inst.GetFlagById((int)DictFlagNoEnum.FlagOut);
                m_flagOut.UpdateFlagInfo(flagInfo);
            }
            {
                SceneWarFlag flagInfo = GuoZhanMgr.Inst.GetFlagById((int)DictFlagNoEnum.FlagLeft);
                m_flagLeft.UpdateFlagInfo(flagInfo);
            }
            {
                SceneWarFlag flagInfo = GuoZhanMgr.Inst.GetFlagById((int)DictFlagNoEnum.FlagRight);
                m_flagRight.UpdateFlagInfo(flagInfo);
            }
            {
                SceneWarFlag flagInfo = GuoZhanMgr.Inst.GetFlagById((int)DictFlagNoEnum.FlagMid);
                m_flagMid.UpdateFlagInfo(flagInfo);
            }
            {
                SceneWarFlag flagInfo = GuoZhanMgr.Inst.GetFlagById((int)DictFlagNoEnum.FlagMain);
                m_flagMain.UpdateFlagInfo(flagInfo);
            }

            if (SceneManager.Instance.battleType == DictBattleTypeEnum.RexueBattle)
            {
                ShowFlagEffectForRexue();
            }
        }
        //for rexue battle
        public void ShowFlagEffectForRexue()
        {
            // While the outer flag is not held by the attacker, every inner flag is coloured red.
            if (!m_flagOut.isBelong2Attacker)
            {
                m_flagLeft.SetFlagType(MiniMapFlag.FlagType.RED);
                m_flagMid.SetFlagType(MiniMapFlag.FlagType.RED);
                m_flagRight.SetFlagType(MiniMapFlag.FlagType.RED);
                m_flagMain.SetFlagType(MiniMapFlag.FlagType.RED);
            }

            if (!m_flagLeft.isBelong2Attacker && !m_flagMid.isBelong2Attacker && !m_flagRight.isBelong2Attacker)
            {
                m_flagMain.SetFlagType(MiniMapFlag.FlagType.RED);
            }

            if (!m_flagOut.isBelong2Attacker)
            {
                m_flagOut.ShowEffect();
                m_flagLeft.HideEffect();
                m_flagMid.HideEffect();
                m_flagRight.HideEffect();
                m_flagMain.HideEffect();
            }
            else if (!m_flagLeft.isBelong2Attacker && !m_flagMid.isBelong2Attacker && !m_flagRight.isBelong2Attacker)
            {
                m_flagOut.HideEffect();
                m_flagLeft.ShowEffect();
                m_flagMid.ShowEffect();
                m_flagRight.ShowEffect();
                m_flagMain.HideEffect();
            }
            else if (!m_flagMain.isBelong2Attacker)
            {
                m_flagOut.HideEffect();
                m_flagLeft.HideEffect();
                m_flagMid.HideEffect();
                m_flagRight.HideEffect();
                m_flagMain.ShowEffect();
            }
        }

        /// <summary>
        /// A tip appears only when a flag is targeted out of capture order. In `CountryBattle` this
        /// applies only if the local player's country is the attacker. There, the middle or main
        /// flag is out of order while none of left, right and outer is held, and main is out of
        /// order while middle is not held. In `RexueBattle` it applies to any player: any flag but
        /// the outer one is out of order while outer is not held. After that, main is out of order
        /// while none of left, right and middle is held.
        /// </summary>
        private void ShowTipsByFlag(SceneEvent evt)
        {
            // The cast assumes the event is a `SEvt_Country_Flag_Target`.
            SceneWarFlag flag = (evt as SEvt_Country_Flag_Target).warFlag;

            SceneWarFlag flagOut = GuoZhanMgr.Inst.GetFlagById((int)DictFlagNoEnum.FlagOut);
            SceneWarFlag flagLeft = GuoZhanMgr.Inst.GetFlagById((int)DictFlagNoEnum.FlagLeft);
            SceneWarFlag flagRight = GuoZhanMgr.Inst.GetFlagById((int)DictFlagNoEnum.FlagRight);
            SceneWarFlag flagMid = GuoZhanMgr.Inst.GetFlagById((int)DictFlagNoEnum.FlagMid);
            SceneWarFlag flagMain = GuoZhanMgr.Inst.GetFlagById((int)DictFlagNoEnum.FlagMain);

            if (SceneManager.Instance.battleType == DictBattleTypeEnum.CountryBattle)
            {
                if ((int)UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == GuoZhanMgr.Inst.m_attackCountryId)
                {
                    if (flagLeft.country != GuoZhanMgr.Inst.m_attackCountryId && flagRight.country != GuoZhanMgr.Inst.m_attackCountryId && flagOut.country != GuoZhanMgr.Inst.m_attackCountryId)
                    {
                        if (flag.flagId == (int)DictFlagNoEnum.FlagMid || flag.flagId == (int)DictFlagNoEnum.FlagMain)
                        {
                            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("CommonLangue", "UII_GuozhanMiniMap1"));
                            
                        }
                    }
                    else if (flagMid.country != GuoZhanMgr.Inst.m_attackCountryId && flag.flagId == (int)DictFlagNoEnum.FlagMain)
                    {
                         BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("CommonLangue", "UII_GuozhanMiniMap1"));
                    }
                }               
            }
            else if (SceneManager.Instance.battleType == DictBattleTypeEnum.RexueBattle)
            { 
                if (flagOut.country != GuoZhanMgr.Inst.m_attackCountryId)
                {
                    if (flag.flagId != (int)DictFlagNoEnum.FlagOut)
                    {
                         BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("CommonLangue", "UII_GuozhanMiniMap1"));
                    }
                }
                else if (flagLeft.country != GuoZhanMgr.Inst.m_attackCountryId && flagRight.country != GuoZhanMgr.Inst.m_attackCountryId && flagMid.country != GuoZhanMgr.Inst.m_attackCountryId)
                {
                    if (flag.flagId == (int)DictFlagNoEnum.FlagMain)
                    {
                        BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("CommonLangue", "UII_GuozhanMiniMap1"));
                    }
                }
            }

        }

        public void OnClose()
        {
            SCWarSmallMapInfoHandler.s_callback -= this.OnSmallMapInfo;
            GuoZhanMgr.Inst.m_flagUpdateCb -= OnFlagUpdate;

            // Assigning null removes every handler on this static delegate, not just this
            // window's.
            SCWarSmallMapInfoHandler.s_callback = null;

            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_Country_Flag_Target, new SceneEventManager.EventHandler(this.ShowTipsByFlag));            
            if (centerGo != null)
            {
                GameObject.Destroy(centerGo);
                centerGo = null;
            }
            if (mapItemAnchor != null)
            {
                GameObject.Destroy(mapItemAnchor);
                mapItemAnchor = null;
            }
        }

        /// <summary>
        /// Each packet entry either reuses the marker for its guid or creates one. The marker's
        /// type and enabled state are fixed only at creation, and every packet updates its x/z
        /// position.
        /// </summary>
        public void OnSmallMapInfo(object ipacket)
        {
            SCWarSmallMapInfo packet = ipacket as SCWarSmallMapInfo;
            int myCamp = (int)UserManager.Instance.CurPlayer.MyCountryInfo.CountryType;
            foreach (ScenePlayerSmallInfo info in packet.playerSmallInfos)
            {
                GameObject currNode = null;
                if (m_mapItems.ContainsKey(info.guid))
                {
                    currNode = m_mapItems[info.guid];
                }
                else
                {
                    currNode = new GameObject();
                    currNode.name = "guid_" + info.guid;
                    currNode.transform.parent = mapItemAnchor.transform;
                    NJGMapItem item = currNode.AddComponent<NJGMapItem>();
                    // In `RexueBattle` the marker type depends on whether the player shares the
                    // local player's country. Otherwise it depends on the fixed country values 1
                    // and 2, which also increment the headcounts. Other country values leave the
                    // type unset and are not counted.
                    if (SceneManager.Instance.battleType == DictBattleTypeEnum.RexueBattle)
                    {
                        if (info.country == myCamp)
                        {
                            item.type = 2;
                        }
                        else
                        {
                            item.type = 5;
                        }
                    }
                    else
                    {
                        if (info.country == 1)
                        {
                            item.type = 2;
                            jinPersonNum++;
                        }
                        else if (info.country == 2)
                        {
                            item.type = 5;
                            qiPerosonNum++;
                        }
                    }

                    if(null != SceneManager.Instance.m_battleView.PlayerObjCtrl)
                    {
                        // The local hero's own marker is disabled. When `PlayerObjCtrl` is null,
                        // the enabled flag is left at its default.
                        if (info.guid == SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.player.objGuid)
                        {
                            item.enabled = false;
                        }
                        else
                        {
                            item.enabled = true;
                        }
                    }


                    m_mapItems.Add(info.guid, currNode);
                }

                ScenePosition scenePosition = info.scenePosition;
                // The y value is fixed at 0 because the map only uses x and z.
                currNode.transform.localPosition = new Vector3(scenePosition.posX, 0, scenePosition.posZ);
            }

            // Headcount labels are refreshed after every packet, but only in `CountryBattle`,
            // since in `RexueBattle` their panels are hidden.
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.CountryBattle)
            {
                m_qiNumLab.text = string.Format("{0}" + LanguageManager.Instance.GetText("CommonLangue", "UII_GuozhanMiniMap2"), qiPerosonNum.ToString());
                m_jinNumLab.text = string.Format("{0}" + LanguageManager.Instance.GetText("CommonLangue", "UII_GuozhanMiniMap2"), jinPersonNum.ToString());
            }
        }
    }
}
