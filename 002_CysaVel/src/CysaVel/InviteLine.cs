/*
 * Shows one friend in a team invite list and sends that friend a team invitation. Init stores the
 * player summary and sets localized labels for online or offline, level and fight power. It also
 * resets the two buttons to the invite state and adds a captain hero icon over the head
 * background. OnInviteClick then uses the stored player id to send CSInviteTeam over the main
 * socket, shows a popup and swaps to the already-invited button.
 */
using UnityEngine;
using CysaVel.PB;

namespace CysaVel{//组队
    public class InviteLine : MonoBehaviour {

        public GameObject m_btnInvite;//物体：邀请按钮
        public GameObject m_btnHasInvite;//物体：已邀请按钮
        public UILabel m_labInvite;//标签：邀请
        public UILabel m_labHasInvite;//标签：已邀请
        public UILabel m_name;//好友名称
        public UISprite m_headBg;//头像背景

        // 【组队界面-显示文字】，根据配置文件CommonLangue 中的字段，获取不同语言的文字
        public UILabel m_labOnline;//标签：在线/离线
        [DoNotToLua]
        public UILabel m_labLv;//标签：等级
        [DoNotToLua]
        public UILabel m_labPower;//标签：战斗力

        /// <summary>
        /// Stored by Init so OnInviteClick can read playerId, which means Init has to run before
        /// any click.
        /// </summary>
        private PlayerSimpleInfo m_info; //玩家简单信息

        public void Init( CysaVel.PB.PlayerSimpleInfo info )
        {
            m_info = info;

            m_labInvite.text = LanguageManager.Instance.GetText("CommonLangue", "InviteLine1");
            m_labHasInvite.text = LanguageManager.Instance.GetText("CommonLangue", "InviteLine2");//已发送 
            // Each Init puts the row back in the not-yet-invited state, so a reused row shows the
            // invite button again.
            m_btnInvite.SetActive(true);
            m_btnHasInvite.SetActive(false);


            m_name.text = m_info.nickName;
            m_labOnline.text = m_info.online ? LanguageManager.Instance.GetText("CommonLangue", "InviteLine3"):LanguageManager.Instance.GetText("CommonLangue", "InviteLine4");
            m_labLv.text = LanguageManager.Instance.GetText("common", "level") + m_info.level.ToString();
            m_labPower.text = LanguageManager.Instance.GetText("CommonLangue", "InviteLine5") + m_info.fightPower.ToString();

            PreviewPlayerSimple simple = new PreviewPlayerSimple();
            simple.InitData(info);
            Hero hero = simple.GetHero(info.captainHeroId);
            CysaVel.UI.HeroIcon icon = CysaVel.UI.IconFact.CreateHeroIcon(hero);
            UITools.AddChildAutoDepth(icon.gameObject, m_headBg);
            // Scale and position are set after parenting, so they are local to m_headBg: 0.78 of
            // full size, raised 9 units.
            icon.transform.localScale = new Vector3(0.78f, 0.78f, 1f);
            icon.transform.localPosition = new Vector3(0f, 9f, 0f);


        }

        public void OnInviteClick()       
        {
            CysaVel.PB.CSInviteTeam proto = new CysaVel.PB.CSInviteTeam();
            proto.playerId = m_info.playerId;
            MainSocketController.Instance.Send(OpDefine.CSInviteTeam , proto );

            UI.BoxManager.intance.CreatPopMsgBox( LanguageManager.Instance.GetText( "CommonLangue" , "InviteLine6" ) );
            // Hiding the invite button leaves only the already-invited button until Init runs
            // again.
            m_btnInvite.SetActive( false );
            m_btnHasInvite.SetActive( true );
        }

    }
}
