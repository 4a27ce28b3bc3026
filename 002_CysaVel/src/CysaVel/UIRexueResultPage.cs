/*
 * Result screen for a battle: it shows kills, military merit, deaths, a star rating and reward
 * icons. It also shows the captain hero's model playing a victory animation. When that animation's
 * length has passed, a timer switches the model to a looping combat animation. DoClose removes
 * that timer. The leave button either asks the scene manager to leave the battle or just closes
 * the page, depending on the flag given to InitData. The message overload always keeps the default
 * true.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel.UI;
using CysaVel.PB;

namespace CysaVel
{
    public class UIRexueResultPage : UI.UIPage
    {
        public GameObject m_bgWin;
        public GameObject m_bgLose;
        public SCBloodBattleEnd m_msg;
        public UIWidget m_performAnchor;
        public UIWidget m_modelAnchor;
        public UILabel m_labPerformTitle;//表现
        public UILabel m_labRewardTitle;//恭喜获取以下热血奖励
        public UILabel m_labLeave;
        public UILabel m_labKill;
        public UILabel m_labJungong;
        public UILabel m_labDead;
        public UILabel m_labKillText;
        public UILabel m_labJungongText;
        public UILabel m_labDeadText;
        public UIGrid m_grid;
        public GameObject[] m_stars;
        /// <summary>
        /// Chosen per InitData call; the message overload leaves it true.
        /// </summary>
        bool m_leaveScene = true;
        /// <summary>
        /// -1 means no timer is running; DoClose checks for a positive id before removing it.
        /// </summary>
        int m_aniTimerId = -1;
        public void InitData(SCBloodBattleEnd msg)
        {
            InitData(msg.killNum, msg.beKilledTimes, msg.killJunGong, msg.resultStar,msg.rewards);
        }

        public void InitData(int killNum, int beKilledTimes, int killJunGong, int resultStar, List<SelectedItem> rewards,bool leaveScene=true)
        {   
            m_leaveScene = leaveScene;            
            m_labKill.text = killNum.ToString();
            // For example, 5 kills with 0 merit shows the max-merit text, while 0 kills with 0
            // merit shows 0. The [61E2B0]…[-] wrapper is NGUI color markup around the number.
            if (killNum != 0 && killJunGong == 0)
            {
                m_labJungong.text = LanguageManager.Instance.GetText("StateWar", "jungongMax");
            }else{
                m_labJungong.text = "[61E2B0]" + killJunGong.ToString() + "[-]";
            }
            m_labDead.text = beKilledTimes.ToString();
            m_labKillText.text = LanguageManager.Instance.GetText("countryWar", "killnum");
            m_labJungongText.text = LanguageManager.Instance.GetText("countryWar", "jungongNum");
            m_labDeadText.text = LanguageManager.Instance.GetText("countryWar", "deadnum");
            m_labPerformTitle.text = LanguageManager.Instance.GetText("countryWar", "battleBiaoxian");
            m_labRewardTitle.text = LanguageManager.Instance.GetText("countryWar", "battleReward");
            m_labLeave.text = LanguageManager.Instance.GetText("battle", "leave");
            ShowStarNum(resultStar);
            LoadReward(rewards);
            LoadModel();
        }
        void ShowStarNum(int num)
        {
            // Values 1 to 3 light that many stars, and any other value hides all three. m_stars
            // needs at least three entries.
            switch (num)
            {
                case 1:
                    m_stars[0].SetActive(true);
                    m_stars[1].SetActive(false);
                    m_stars[2].SetActive(false);
                    break;
                case 2:
                    m_stars[0].SetActive(true);
                    m_stars[1].SetActive(true);
                    m_stars[2].SetActive(false);
                    break;
                case 3:
                    m_stars[0].SetActive(true);
                    m_stars[1].SetActive(true);
                    m_stars[2].SetActive(true);
                    break;
                default:
                    m_stars[0].SetActive(false);
                    m_stars[1].SetActive(false);
                    m_stars[2].SetActive(false);
                    break;
            }
        }

        void LoadReward(List<SelectedItem> rewards)
        {
            foreach (var r in rewards)
            {
                // Each server item is turned into a Reward so the shared icon factory can build
                // its icon.
                Reward one = new Reward( r.classId,r.objId,r.number);
                ItemIcon item = IconFact.CreateRewardItemIcon(one, false, null);
                UITools.AddChild(item.gameObject, m_grid.gameObject);
                item.SetShowGoodsTip();
                item.transform.localScale = Vector3.one * 0.8f;
            }
            m_grid.Reposition();
        }

        public void OnLeaveClick()
        {
            if (m_leaveScene)
            {
                SceneManager.Instance.RequestLeaveRexueBttle(true);
            }
            else
            {
                Close();
            }
        }

        void LoadModel()
        {
            var player = UserManager.Instance.CurPlayer;
            // The model shown is the player's current captain hero, not a hero taken from the
            // battle message.
            Hero hero = player.GetHero(player.MMOCaptainHeroId);
            // Clearing the anchor first keeps a second InitData call from stacking models.
            UITools.CleanParentChlid(m_modelAnchor.gameObject);
            GameObject modelParent = m_modelAnchor.gameObject;
            GameObject heroModel = EquipChangeMgr.Clone().CreateHeroActor(hero, modelParent,true);
            UITools.SetLayer(heroModel, "UI");
            UITools.FixMaterialBug(heroModel);
            heroModel.transform.localRotation = Quaternion.identity;
            heroModel.transform.localPosition = new Vector3(0, 0, -300);
            var conf = DictDataManager.Instance.dictHero.GetModel(hero.Id);
            // The created scale is multiplied by the dictionary's scaleInUI and by 270; for
            // example, scaleInUI 0.5 gives 135 times the created scale.
            Vector3 scale = heroModel.transform.localScale * conf.scaleInUI * 270;
            heroModel.transform.localScale = scale;
            heroModel.transform.localEulerAngles = new Vector3(0, 180f, 0);
            UITools.PlayModelAni(hero.Model.resoureName, heroModel, WrapMode.Once, "victory");

            string m_name = DictDataManager.Instance.dictHero.GetModel(hero.Id).resoureName;
            // The length of the "victory" clip is looked up by the model's resource name from the
            // same dictionary entry.
            double aniTime = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(m_name, "victory").animLength;
            // Seconds become whole milliseconds by truncation; for example, 1.25 s becomes 1250.
            int time = (int)(aniTime * 1000);
            // When the victory clip ends, the model switches to the looping "combat" clip. The
            // timer id is kept so DoClose can cancel it.
            m_aniTimerId = TimerFactory.GetInstance().CreateAndStart(time, (string obj) =>
            {
                UITools.PlayModelAni(hero.Model.resoureName, heroModel, WrapMode.Loop, "combat");
            }, false);
        }

        public override void DoClose()
        {
            if (m_aniTimerId > 0)
            {
                TimerFactory.GetInstance().Remove(m_aniTimerId);
                // Resetting to -1 keeps a later close from removing the same timer again.
                m_aniTimerId = -1;
            }
            base.DoClose();
        }
    }
}
