/*
 * Fills the arena versus-result panel, which has a winner column and a loser column. Init hides
 * M_gO, spawns the "vsjiesuan" effect under m_Effect, and fills the names, levels and hero grids.
 * The GOEffect coroutine then shows M_gO after 0.2 s. battle.IsWin decides the layout: on a win
 * the attacker fills the win column and the attacked player fills the fail column, and on a loss
 * the sides swap.
 */
using System.Collections.Generic;
using Battle.Engine.InputData;
using UnityEngine;
using System.Collections;

namespace CysaVel.UI
{
    public class UIArenaResultWin : MonoBehaviour
    {
        public UILabel m_WinNameTitle;
        public UILabel m_WinName;
        public UILabel m_WinLvTitle;
        public UILabel m_WinLv;

        public UILabel m_FailNameTitle;
        public UILabel m_FailName;
        public UILabel m_FailLbTitle;
        public UILabel m_FailLv;

        public UIGrid m_FailGrid;
        public UIGrid m_WinGrid;

        public GameObject m_Effect;

        public GameObject M_gO;
        public void Init()
        {
            M_gO.gameObject.SetActive(false);
            OpenEffect();
            SetNameAndLv();
            // Starting the coroutine by its string name also lets it be stopped by name with
            // StopCoroutine("GOEffect").
            StartCoroutine("GOEffect");
        }

        IEnumerator GOEffect()
        {
            yield return new WaitForSeconds( 0.2f );
            M_gO.gameObject.SetActive(true);
        }

        void OpenEffect()
        {
            GameObject go = UITools.CreatEffect( "vsjiesuan" , 0 );
            UITools.AddChild( go , m_Effect );
        }

        void SetNameAndLv()
        {
            ArenaBattleInfo battle = ArenaManager.Instance.CurArenaInfo.BattleInfo;
            // Names and levels come only from the first entry of each side's list, while the hero
            // grids list every player on that side.
            InputPlayerData player1 = battle.AttactedPlayer[0];
            InputPlayerData player2 = battle.AttactPlayer[0];
            m_WinLvTitle.text = LanguageManager.Instance.GetText( "battle_result" , "lv" ) + ":";
            m_FailLbTitle.text = LanguageManager.Instance.GetText( "battle_result" , "lv" ) + ":";
            if ( battle.IsWin )
            {
                long myId = UserManager.Instance.CurPlayer.Uid;
                // In the win branch the local player is matched against the attacker's playerId. A
                // match puts "myTeam" on the win column, and any other case puts it on the fail
                // column.
                if ( player2.playerId == myId )
                {
                    m_WinNameTitle.text = LanguageManager.Instance.GetText( "battle_result" , "myTeam" ) + ":";
                    m_FailNameTitle.text = LanguageManager.Instance.GetText( "battle_result" , "enmyTeam" ) + ":";
                }
                else
                {
                    m_WinNameTitle.text = LanguageManager.Instance.GetText( "battle_result" , "enmyTeam" ) + ":";
                    m_FailNameTitle.text = LanguageManager.Instance.GetText( "battle_result" , "myTeam" ) + ":";
                }
                m_WinName.text = player2.playerName;
                // In the win branch the level text gets the "lvtitle" suffix. The loss branch
                // below shows the bare number.
                m_WinLv.text = player2.level.ToString() + LanguageManager.Instance.GetText( "battle_result" , "lvtitle" );
                CreatHeroCell( m_WinGrid , battle.AttactPlayer );
                m_FailName.text = player1.playerName;
                m_FailLv.text = player1.level.ToString() + LanguageManager.Instance.GetText( "battle_result" , "lvtitle" );
                CreatHeroCell( m_FailGrid , battle.AttactedPlayer );
            }
            else
            {
                // In the loss branch the check uses the attacker's guid. A match labels the fail
                // column as the player's team.
                if ( player2.guid == UserManager.Instance.CurPlayer.Uid )
                {
                    m_FailNameTitle.text = LanguageManager.Instance.GetText( "battle_result" , "myTeam" ) + ":";
                    m_WinNameTitle.text = LanguageManager.Instance.GetText( "battle_result" , "enmyTeam" ) + ":";
                }
                else
                {
                    m_FailNameTitle.text = LanguageManager.Instance.GetText( "battle_result" , "enmyTeam" ) + ":";
                    m_WinNameTitle.text = LanguageManager.Instance.GetText( "battle_result" , "myTeam" ) + ":";
                }
                m_WinName.text = player1.playerName;
                m_WinLv.text = player1.level.ToString();
                CreatHeroCell( m_WinGrid , battle.AttactedPlayer );
                m_FailName.text = player2.playerName;
                m_FailLv.text = player2.level.ToString();
                CreatHeroCell( m_FailGrid , battle.AttactPlayer );
            }
        }

        /// <summary>
        /// Builds the icons from GenerateDefalutHero using only the hero id, not from the player's
        /// own hero data. Each icon is attached to the grid's UIWidget with automatic depth and
        /// shows its level and inner stars. The grid is repositioned once all icons are added.
        /// </summary>
        private void CreatHeroCell( UIGrid g , List<InputPlayerData> players )
        {
            var datas = new List<InputHeroData>();
            foreach ( InputPlayerData player in players )
            {
                foreach ( InputHeroData data in player.heroDatas )
                {
                    datas.Add( data );
                }
            }

            UITools.CleanParentChlid( g.gameObject );
            foreach ( InputHeroData data in datas )
            {
                Hero hero = HeroManager.Instance.GenerateDefalutHero( data.heroId );
                HeroIcon icon = IconFact.CreateHeroIcon( hero , null );
                UITools.AddChildAutoDepth( icon.gameObject , g.GetComponent<UIWidget>() );
                icon.gameObject.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);;
                icon.ShowLevel = true;
                icon.ShowInnerStar = true;
            }

            g.enabled = true;
            g.Reposition();
        }
    }
}
