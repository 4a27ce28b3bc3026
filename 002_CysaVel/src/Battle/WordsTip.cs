/*
 * Shows a floating battle text above an actor. ShowPicWord reads a WordsTips event and uses
 * wordsType to pick one of three displays: a sprite-only word, a caption sprite with a number, or
 * a number alone. It sets the sprite, text and bitmap font for that display and starts the
 * matching Animation. It then places the tip at the actor's head in screen space through
 * UpdateWordsTipPos and starts DurationTimed, which calls Destroy once the chosen duration has
 * passed. Destroy stops that coroutine, lowers the effect manager's curLoadWordsCount when it is
 * above zero and hands the object back to GameObjectPoolManager, so one instance is reused and
 * keeps any state a later show does not reset.
 */
using Battle;
using UnityEngine;
using System.Collections;
using CysaVel;

namespace Battle
{
    /// <summary>
    /// ShowPicWord rewrites m_actor and m_runCrt on each show and reconfigures the serialized
    /// labels, sprites, animations and fonts below. It dereferences all of them without null
    /// checks, so the prefab must assign every one.
    /// </summary>
    public class WordsTip : MonoBehaviour
    {
        private wordsType m_wordsType = wordsType.NONE;

        /// <summary>
        /// These are sprite names for m_picWord and m_desc. For the paired add and sub constants,
        /// ShowPicWord uses the sign of numVal, and a positive value takes the first constant of
        /// each pair.
        /// </summary>
        public const string m_AddDefence = "fuben_txt_fangxutisheng";
        public const string m_SubDefence = "fuben_txt_fangyujiangdi";
        public const string m_AddPower = "fuben_txt_gongjitisheng";
        public const string m_SubPower = "fuben_txt_gongjijiangdi";
        public const string m_AddSpeed = "fuben_txt_sudujiangti";
        public const string m_SubSpeed = "fuben_txt_sudutisheng";
        public const string m_Dodge = "fuben_txt_shanbi";
        public const string m_Rebound = "fuben_txt_fantan";
        public const string m_Immune = "fuben_txt_mianyi";
        public const string m_Fukongmianyi = "fuben_txt_fukongmianyi";
        public const string m_Magic_Immune = "fuben_txt_neigongmianyi";
        public const string m_Physics_Immune = "fuben_txt_waigongmianyi";
        public const string m_Invincible = "fuben_txt_wudi";
        public const string m_Assimilate = "fuben_txt_xishou";
        public const string m_Anger = "fuben_txt_nuqi";
        public const string m_Parry = "fuben_txt_gedang";
        public const string m_Crit = "fuben_txt_baoji";
        public const string m_Blood_Suck = "fuben_txt_xixue";

        /// <summary>
        /// The actor the tip floats above. It is set from evt.actor on each show and read again by
        /// UpdateWordsTipPos and IsRemotePlayerAttacker.
        /// </summary>
        private ViewActor m_actor = null;

        /// <summary>
        /// Number-only label used by the HP and MP cases and by one CRIT branch.
        /// </summary>
        public UILabel m_onlyTxt = null;

        /// <summary>
        /// Number label shown beside the m_desc caption sprite and animated through
        /// m_descTxtAnimation.
        /// </summary>
        public UILabel m_txt = null;

        public UISprite m_desc = null;

        /// <summary>
        /// Sprite-only word used by the buff, dodge, rebound, immunity, invincible and READ_TABLE
        /// cases, animated through m_picTxtAnimation.
        /// </summary>
        public UISprite m_picWord = null;

        public Animation m_onlyTxtAnimation = null;

        public Animation m_descTxtAnimation = null;

        public Animation m_picTxtAnimation = null;

        /// <summary>
        /// These fonts are swapped onto the labels case by case, and several cases share one. For
        /// example, m_bloodSuckFont also draws positive HP gains and m_parryFont also draws ANGER.
        /// </summary>
        public UIFont m_critFont = null;

        public UIFont m_critFont_1 = null;

        public UIFont m_bloodSuckFont = null;

        public UIFont m_mpFont = null;

        public UIFont m_parryFont = null;

        public UIFont m_cutHPFont = null;

        public UIFont m_cutHPFont_1 = null;

        public UIFont m_byCutHPFont = null;

        public UIFont m_teamHitFont = null;

        public UIFont m_teamCritFont = null;

        /// <summary>
        /// Handle of the running DurationTimed coroutine, kept so Destroy and OnDestroy can stop it
        /// before it fires.
        /// </summary>
        private Coroutine m_runCrt = null;

        /// <summary>
        /// Calls SetActive only when the requested state differs from activeSelf. For example, true
        /// on an inactive object turns it on, while true on an already active object does nothing.
        /// </summary>
        private void SetObjActive(GameObject go,bool active)
        {
            if (!go.activeSelf && active != false)
            {
                go.SetActive(active);
            }
            else if (go.activeSelf && !active)
            {
                go.SetActive(active);
            }
        }

        /// <summary>
        /// Treats evt.actor as the carrier, evt.sourceactor as the actor the value came from, and
        /// evt.numVal as a signed amount. Each case sets an offset above the head (spaceVal_X and
        /// spaceVal_Y) and a lifetime in seconds (duration), and the shared tail after the switch
        /// uses both.
        /// </summary>
        public void ShowPicWord(CysaVel.WordsTips evt)
        {
            m_actor = evt.actor;
            ViewActor sourceActor = evt.sourceactor;
            float spaceVal_X = 0f;
            float spaceVal_Y = 0f;
            float duration = 0f;
            // Resets opacity because a pooled instance comes back with whatever an earlier show
            // left on it.
            m_onlyTxt.alpha = 1f;
            // Signed value from the event. Cases below either test its sign or take its absolute
            // value, so a numVal of -120 is shown as 120.
            double curHPCutValue = evt.numVal;
            switch (evt.wordsType)
            {
                case wordsType.DEFENCE:
                    spaceVal_Y = 0.8f;
                    duration = 1.5f;
                    // Picture-word layout: both number labels are hidden and only m_picWord is
                    // shown.
                    SetObjActive(m_onlyTxt.gameObject, false);
                    SetObjActive(m_txt.gameObject, false);
                    SetObjActive(m_picWord.gameObject, true);
                    // The sign picks the sprite: numVal 5 shows the rise sprite, while 0 and -5
                    // both fall to the lowering sprite.
                    if (curHPCutValue > 0)
                    {
                        m_picWord.spriteName = m_AddDefence;
                    }
                    else
                    {
                        m_picWord.spriteName = m_SubDefence;
                    }
                    // Resizes the sprite to its atlas size after the name swap, because different
                    // word sprites have different sizes.
                    m_picWord.MakePixelPerfect();
                    // Plays the default clip of the picture-word Animation.
                    m_picTxtAnimation.Play();
                    break;
                case wordsType.POWER:
                    spaceVal_Y = 0.8f;
                    duration = 1.5f;
                    SetObjActive(m_onlyTxt.gameObject, false);
                    SetObjActive(m_txt.gameObject, false);
                    SetObjActive(m_picWord.gameObject, true);
                    if (curHPCutValue > 0)
                    {
                        m_picWord.spriteName = m_AddPower;
                    }
                    else
                    {
                        m_picWord.spriteName = m_SubPower;

                    }
                    m_picWord.MakePixelPerfect();
                    m_picTxtAnimation.Play();
                    break;
                case wordsType.SPEED:
                    spaceVal_Y = 0.8f;
                    duration = 1.5f;
                    SetObjActive(m_onlyTxt.gameObject, false);
                    SetObjActive(m_txt.gameObject, false);
                    SetObjActive(m_picWord.gameObject, true);
                    if (curHPCutValue > 0)
                    {
                        m_picWord.spriteName = m_AddSpeed;
                    }
                    else
                    {
                        m_picWord.spriteName = m_SubSpeed;

                    }
                    m_picWord.MakePixelPerfect();
                    m_picTxtAnimation.Play();
                    break;
                // DODGE through INVINCIBLE all use the picture-word layout with a fixed sprite and
                // ignore numVal.
                case wordsType.DODGE:
                    spaceVal_Y = 0.8f;
                    duration = 1.5f;
                    SetObjActive(m_onlyTxt.gameObject, false);
                    SetObjActive(m_txt.gameObject, false);
                    SetObjActive(m_picWord.gameObject, true);
                    m_picWord.spriteName = m_Dodge;
                    m_picWord.MakePixelPerfect();
                    m_picTxtAnimation.Play();
                    break;
                case wordsType.REBOUND:
                    spaceVal_Y = 0.8f;
                    duration = 1.5f;
                    SetObjActive(m_onlyTxt.gameObject, false);
                    SetObjActive(m_txt.gameObject, false);
                    SetObjActive(m_picWord.gameObject, true);
                    m_picWord.spriteName = m_Rebound;
                    m_picWord.MakePixelPerfect();
                    m_picTxtAnimation.Play();
                    break;
                case wordsType.IMMUNE:
                spaceVal_Y = 0.8f;
                duration = 1.5f;
                SetObjActive(m_onlyTxt.gameObject, false);
                SetObjActive(m_txt.gameObject, false);
                SetObjActive(m_picWord.gameObject, true);
                m_picWord.spriteName = m_Immune;
                m_picWord.MakePixelPerfect();
                m_picTxtAnimation.Play();
                break;
                case wordsType.FLOAT_IMMUNE:
                spaceVal_Y = 0.8f;
                duration = 1.5f;
                SetObjActive(m_onlyTxt.gameObject, false);
                SetObjActive(m_txt.gameObject, false);
                SetObjActive(m_picWord.gameObject, true);
                m_picWord.spriteName = m_Fukongmianyi;
                m_picWord.MakePixelPerfect();
                m_picTxtAnimation.Play();
                break;
                case wordsType.MAGIC_IMMUNE:
                spaceVal_Y = 0.8f;
                duration = 1.5f;
                SetObjActive(m_onlyTxt.gameObject, false);
                SetObjActive(m_txt.gameObject, false);
                SetObjActive(m_picWord.gameObject, true);
                m_picWord.spriteName = m_Magic_Immune;
                m_picWord.MakePixelPerfect();
                m_picTxtAnimation.Play();
                break;
                case wordsType.PHYSICS_IMMUNE:
                spaceVal_Y = 0.8f;
                duration = 1.5f;
                SetObjActive(m_onlyTxt.gameObject, false);
                SetObjActive(m_txt.gameObject, false);
                SetObjActive(m_picWord.gameObject, true);
                m_picWord.spriteName = m_Physics_Immune;
                m_picWord.MakePixelPerfect();
                m_picTxtAnimation.Play();
                break;
                case wordsType.INVINCIBLE:
                    spaceVal_Y = 0.8f;
                    duration = 1.5f;
                    SetObjActive(m_onlyTxt.gameObject, false);
                    SetObjActive(m_txt.gameObject, false);
                    SetObjActive(m_picWord.gameObject, true);
                    m_picWord.spriteName = m_Invincible;
                    m_picWord.MakePixelPerfect();
                    m_picTxtAnimation.Play();
                    break;
                // Caption-plus-number layout: m_desc shows the effect sprite and m_txt shows the
                // absolute value. m_txt is switched on directly, which ends in the same state
                // SetObjActive would give.
                case wordsType.ASSIMILATE:
                    spaceVal_Y = 0.8f;
                    duration = 1.5f;
                    SetObjActive(m_onlyTxt.gameObject, false);
                    m_txt.gameObject.SetActive(true);
                    SetObjActive(m_picWord.gameObject, false);
                    m_desc.spriteName = m_Assimilate;
                    m_desc.MakePixelPerfect();
                    // Takes the absolute value, so -30 and 30 both display as 30.
                    curHPCutValue = curHPCutValue >= 0 ? curHPCutValue : -curHPCutValue;
                    m_txt.text = curHPCutValue.ToString();
                    // ASSIMILATE draws its number with the MP font.
                    m_txt.bitmapFont = m_mpFont;
                    m_descTxtAnimation.Play();
                    break;
                case wordsType.ANGER:
                    spaceVal_Y = 0.8f;
                    duration = 1.5f;
                    SetObjActive(m_onlyTxt.gameObject, false);
                    m_txt.gameObject.SetActive(true);
                    SetObjActive(m_picWord.gameObject, false);
                    m_desc.spriteName = m_Anger;
                    m_desc.MakePixelPerfect();
                    curHPCutValue = curHPCutValue >= 0 ? curHPCutValue : -curHPCutValue;
                    m_txt.text = curHPCutValue.ToString();
                    // ANGER shares the parry font.
                    m_txt.bitmapFont = m_parryFont;
                    m_descTxtAnimation.Play();
                    break;
                case wordsType.PARRY:
                    spaceVal_Y = 0.8f;
                    duration = 1.5f;
                    SetObjActive(m_onlyTxt.gameObject, false);
                    m_txt.gameObject.SetActive(true);
                    SetObjActive(m_picWord.gameObject, false);
                    m_desc.spriteName = m_Parry;
                    m_desc.MakePixelPerfect();
                    curHPCutValue = curHPCutValue >= 0 ? curHPCutValue : -curHPCutValue;
                    m_txt.text = curHPCutValue.ToString();
                    m_txt.bitmapFont = m_parryFont;
                    m_descTxtAnimation.Play();
                    break;
                // CRIT checks who dealt the hit, in this order: a remote-player source, a
                // local-player source, the carrier being the local player, and anyone else. The
                // order matters when several flags are true.
                case wordsType.CRIT:
                    if (sourceActor != null)
                    {
                        // Remote-player source: crit caption scaled to 1.4, m_teamCritFont, and
                        // the named HpAnimation clip on the desc animation.
                        if (sourceActor.isRemotePlayer)
                        {
                            spaceVal_Y = 0.8f;
                            duration = 1.5f;
                            SetObjActive(m_onlyTxt.gameObject, false);
                            m_txt.gameObject.SetActive(true);
                            SetObjActive(m_picWord.gameObject, false);
                            m_desc.spriteName = m_Crit;
                            m_desc.MakePixelPerfect();
                            // Only the crit branches write this scale on m_desc.
                            m_desc.gameObject.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
                            curHPCutValue = curHPCutValue >= 0 ? curHPCutValue : -curHPCutValue;
                            m_txt.text = curHPCutValue.ToString();
                            // The crit number uses fontSize 16, larger than the 9 to 12 used by
                            // number-only tips.
                            m_txt.fontSize = 16;
                            m_txt.bitmapFont = m_teamCritFont;
                            m_descTxtAnimation.Play("HpAnimation");
                        }
                        else if (sourceActor.isLocalPlayer)
                        {
                            spaceVal_Y = 0.8f;
                            duration = 1.5f;
                            SetObjActive(m_onlyTxt.gameObject, false);
                            m_txt.gameObject.SetActive(true);
                            SetObjActive(m_picWord.gameObject, false);
                            m_desc.spriteName = m_Crit;
                            m_desc.MakePixelPerfect();
                            m_desc.gameObject.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
                            curHPCutValue = curHPCutValue >= 0 ? curHPCutValue : -curHPCutValue;
                            m_txt.text = curHPCutValue.ToString();
                            m_txt.fontSize = 16;
                            m_txt.bitmapFont = m_critFont_1;
                            m_descTxtAnimation.Play("HpAnimation");
                        }
                        else if (m_actor.isLocalPlayer)
                        {
                            spaceVal_X = -0.2f;
                            spaceVal_Y = -0.2f;
                            duration = 1.5f;
                            m_onlyTxt.gameObject.SetActive(true);
                            SetObjActive(m_txt.gameObject, false);
                            SetObjActive(m_picWord.gameObject, false);
                            curHPCutValue = curHPCutValue >= 0 ? curHPCutValue : -curHPCutValue;
                            m_onlyTxt.text = curHPCutValue.ToString();
                            m_onlyTxt.fontSize = 9;
                            m_onlyTxt.bitmapFont = m_byCutHPFont;
                            // Plays on the desc animation even though only m_onlyTxt is active.
                            // Uses the same duration as the other crit branches.
                            m_descTxtAnimation.Play("BJAnimation");
                        }
                        else
                        {
                            spaceVal_Y = 0.8f;
                            duration = 1.5f;
                            SetObjActive(m_onlyTxt.gameObject, false);
                            m_txt.gameObject.SetActive(true);
                            SetObjActive(m_picWord.gameObject, false);
                            m_desc.spriteName = m_Crit;
                            m_desc.MakePixelPerfect();
                            m_desc.gameObject.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
                            curHPCutValue = curHPCutValue >= 0 ? curHPCutValue : -curHPCutValue;
                            m_txt.text = curHPCutValue.ToString();
                            m_txt.fontSize = 16;
                            m_txt.bitmapFont = m_critFont_1;
                            m_descTxtAnimation.Play("HpAnimation");
                        }
                    }
                    // With a null sourceActor no CRIT branch runs, so duration stays 0, none of
                    // the parts are reconfigured, and DurationTimed reclaims the tip almost at
                    // once.
                    break;
                // Caption-plus-number layout with the blood-suck font and the default clip.
                case wordsType.BLOOD_SUCK:
                    spaceVal_Y = 0.8f;
                    duration = 1.5f;
                    SetObjActive(m_onlyTxt.gameObject, false);
                    m_txt.gameObject.SetActive(true);
                    SetObjActive(m_picWord.gameObject, false);
                    m_desc.spriteName = m_Blood_Suck;
                    m_desc.MakePixelPerfect();
                    curHPCutValue = curHPCutValue >= 0 ? curHPCutValue : -curHPCutValue;
                    m_txt.text = curHPCutValue.ToString();
                    m_txt.bitmapFont = m_bloodSuckFont;
                    m_descTxtAnimation.Play();
                    break;
                // Number-only layout with a shorter lifetime of 1.0 seconds.
                case wordsType.MP:
                    spaceVal_Y = 0.8f;
                    duration = 1.0f;
                    m_onlyTxt.gameObject.SetActive(true);
                    SetObjActive(m_txt.gameObject, false);
                    SetObjActive(m_picWord.gameObject, false);
                    curHPCutValue = curHPCutValue >= 0 ? curHPCutValue : -curHPCutValue;
                    m_onlyTxt.text = curHPCutValue.ToString();
                    m_onlyTxt.fontSize = 9;
                    m_onlyTxt.bitmapFont = m_mpFont;
                    // Rewinding before Play restarts MpAnimation from its first frame, even if an
                    // earlier show left it mid-play.
                    m_onlyTxtAnimation.Rewind("MpAnimation");
                    m_onlyTxtAnimation.Play("MpAnimation");
                    break;
                case wordsType.HP:
                    //看热雪冲关 是否是自己被打
                    if (SceneManager.Instance.battleType != DictBattleTypeEnum.RexueBattle && IsRemotePlayerAttacker())
                    {
                        // Outside RexueBattle, an HP tip whose carrier is a remote player flagged
                        // IsAttacker is dropped, and the instance goes straight back to the pool.
                        Destroy();
                        return;
                    }
                    if (sourceActor != null)
                    {
                        // A zero HP change shows nothing: the else branch below returns the
                        // instance at once.
                        if (curHPCutValue != 0)
                        {
                            // Player sources are split into the local player and others.
                            // Non-player sources are handled in the outer else with fontSize 12.
                            if (sourceActor.isPlayer)
                            {
                                //自己
                                if (sourceActor.isLocalPlayer)
                                {
                                    spaceVal_Y = 0.8f;
                                    duration = 1.0f;
                                    m_onlyTxt.gameObject.SetActive(true);
                                    SetObjActive(m_txt.gameObject, false);
                                    SetObjActive(m_picWord.gameObject, false);
                                    // A gain gets a leading plus sign: numVal 50 shows "+50" in
                                    // m_bloodSuckFont. A loss is negated, so -50 shows "50" in
                                    // m_cutHPFont_1.
                                    if (curHPCutValue > 0)
                                    {
                                        m_onlyTxt.text = "+" + curHPCutValue.ToString();
                                        m_onlyTxt.bitmapFont = m_bloodSuckFont;
                                    }
                                    else
                                    {
                                        m_onlyTxt.text = (-curHPCutValue).ToString();
                                        m_onlyTxt.bitmapFont = m_cutHPFont_1;
                                    }
                                    m_onlyTxt.fontSize = 10;
                                    m_onlyTxtAnimation.Play("HpAnimation");
                                }
                                else//队友
                                {
                                    spaceVal_Y = 0.8f;
                                    duration = 1.0f;
                                    m_onlyTxt.gameObject.SetActive(true);
                                    SetObjActive(m_txt.gameObject, false);
                                    SetObjActive(m_picWord.gameObject, false);
                                    // Other player source: a gain plays the MpAnimation clip and a
                                    // loss plays HpAnimation.
                                    if (curHPCutValue > 0)
                                    {
                                        m_onlyTxt.fontSize = 10;
                                        m_onlyTxt.text = "+" + curHPCutValue.ToString();
                                        m_onlyTxt.bitmapFont = m_bloodSuckFont;
                                        m_onlyTxtAnimation.Play("MpAnimation");
                                    }
                                    else
                                    {
                                        m_onlyTxt.fontSize = 10;
                                        m_onlyTxt.text = (-curHPCutValue).ToString();
                                        // Loss font: an attacking source uses m_teamHitFont. In
                                        // RexueBattle, a source whose logicCampType differs from
                                        // the PlayerObjCtrl hero's camp gets m_byCutHPFont
                                        // instead, as does any non-attacking source.
                                        if (sourceActor.IsAttacker)
                                        {
                                            m_onlyTxt.bitmapFont = m_teamHitFont;
                                            if (SceneManager.Instance.battleType == DictBattleTypeEnum.RexueBattle && 
                                                SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.logicCampType != sourceActor.instHeroData.logicCampType)
                                            {
                                                m_onlyTxt.bitmapFont = m_byCutHPFont;
                                            }
                                        }
                                        else
                                        {
                                            m_onlyTxt.bitmapFont = m_byCutHPFont;
                                        }
                                        m_onlyTxtAnimation.Play("HpAnimation");
                                    }

                                }
                            }
                            else
                            {
                                // Non-player source: same sign rules as above, drawn at fontSize
                                // 12.
                                spaceVal_Y = 0.8f;
                                duration = 1.0f;
                                m_onlyTxt.gameObject.SetActive(true);
                                SetObjActive(m_txt.gameObject, false);
                                SetObjActive(m_picWord.gameObject, false);
                                m_onlyTxt.fontSize = 12;
                                if (curHPCutValue > 0)
                                {
                                    m_onlyTxt.bitmapFont = m_bloodSuckFont;
                                    m_onlyTxt.text = "+" + curHPCutValue.ToString();
                                    m_onlyTxtAnimation.Play("MpAnimation");
                                }
                                else
                                {
                                    m_onlyTxt.bitmapFont = m_byCutHPFont;
                                    m_onlyTxt.text = (-curHPCutValue).ToString();
                                    m_onlyTxtAnimation.Play("HpAnimation");
                                }
                            }
                        }
                        else
                        {
                            // These Destroy calls return at once, so the position update and the
                            // timer start never run on an instance already handed back to the
                            // pool.
                            Destroy();
                            return;
                        }
                    }
                    else
                    {
                        // A null sourceActor drops the HP tip as well.
                        Destroy();
                        return;
                    }
                    break;
                // READ_TABLE takes its sprite name from evt.wordsSprName instead of a constant,
                // using the picture-word layout.
                case wordsType.READ_TABLE:
                    spaceVal_Y = 0.8f;
                    duration = 1.5f;
                    SetObjActive(m_onlyTxt.gameObject, false);
                    SetObjActive(m_txt.gameObject, false);
                    SetObjActive(m_picWord.gameObject, true);
                    m_picWord.spriteName = evt.wordsSprName;
                    m_picWord.MakePixelPerfect();
                    m_picTxtAnimation.Play();
                    break;
                // Unknown types leave every part unchanged with duration 0, so DurationTimed
                // reclaims the tip almost at once.
                default:
                    break;

            }
            // Runs for every case that did not return. It applies the chosen offset to the actor's
            // head position once, and the tip does not follow the actor afterwards because Update
            // is empty.
            UpdateWordsTipPos(spaceVal_X, spaceVal_Y);
            // For example, a duration of 1.5 keeps the tip for 1.5 seconds before DurationTimed
            // returns it to the pool.
            m_runCrt = RunCoroutine.Run(DurationTimed(duration));
        }

        //是否是从远程打到自己位置
        private bool IsRemotePlayerAttacker()
        {
            // True only when the carrier m_actor is both a remote player and flagged IsAttacker.
            if (m_actor.isRemotePlayer && m_actor.IsAttacker)
            {
                return true;
            }
            return false;
        }

        public void UpdateWordsTipPos(float spaceValX, float spaceValY)
        {
            // With no actor, the tip keeps its previous position.
            if (m_actor != null)
            {
                Vector3 _pos;
                // Anchors to the model's HEAD hang point when it has one; otherwise uses a point 2
                // units above the actor's root.
                Transform _headTrans = m_actor.actorModel.GetMonoTrans(HangPointType.HEAD);
                if (_headTrans != null)
                {
                    _pos = _headTrans.position;
                }
                else
                {
                    _pos = m_actor.transform.position + new Vector3(0, 2f, 0);
                }
                // Example: a head at (1, 3, 5) with offsets (0, 0.8) gives (1, 3.8, 5) before
                // projection; z is never offset.
                Vector3 _pos2 = new Vector3(_pos.x + spaceValX, _pos.y + spaceValY, _pos.z);
                // Projects through ViewTools.WorldToScreenPosition, then zeroes local z so the tip
                // sits on its parent's plane.
                transform.position = ViewTools.WorldToScreenPosition(_pos2);
                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
            }
        }

        private void Update()
        {
        }

        /// <summary>
        /// Waits the given number of seconds and then returns the tip through Destroy. Even a
        /// duration of 0 yields once first.
        /// </summary>
        IEnumerator DurationTimed(float duration)
        {
            yield return new WaitForSeconds(duration);
            Destroy();
        }

        /// <summary>
        /// Returns the tip to the pool: stops the lifetime coroutine, lowers curLoadWordsCount
        /// without taking it below 0, then unspawns the GameObject.
        /// </summary>
        public void Destroy()
        {
            if (m_runCrt != null)
            {
                // Stopping the coroutine first means that calling Destroy before the timer ends is
                // not followed by a second Destroy from DurationTimed.
                RunCoroutine.Stop(m_runCrt);
            }
            //减少预置
            if (null != SceneManager.Instance.m_battleView &&
                null != SceneManager.Instance.m_battleView.m_BattleEffectManager &&
                SceneManager.Instance.m_battleView.m_BattleEffectManager.curLoadWordsCount > 0)
            {
                SceneManager.Instance.m_battleView.m_BattleEffectManager.curLoadWordsCount -= 1;
            }

            if (null != this.gameObject)
            {
                GameObjectPoolManager.Instance.Unspawn(this.gameObject);
            }
        }

        /// <summary>
        /// Runs when Unity destroys the object outright rather than returning it to the pool. It
        /// does the same coroutine stop and counter decrement as Destroy, but does not unspawn.
        /// </summary>
        private void OnDestroy()
        {
            if (m_runCrt != null)
            {
                RunCoroutine.Stop(m_runCrt);
            }
            //减少预置
            if (null != SceneManager.Instance.m_battleView &&
                null != SceneManager.Instance.m_battleView.m_BattleEffectManager &&
                SceneManager.Instance.m_battleView.m_BattleEffectManager.curLoadWordsCount > 0)
            {
                SceneManager.Instance.m_battleView.m_BattleEffectManager.curLoadWordsCount -= 1;
            }
        }
    }
}
