/*
 * Runs the defeat screen for arena and cross-server ladder (KuafuTianti) battles. Init stores the
 * mode in m_type and sets the captions, then starts a coroutine. After 0.3 s the coroutine spawns
 * the failure effect. After another 0.5 s it fills the grid with the attacking side's heroes,
 * shows the old and new rank, and then calls m_btnCallBack if one is set. m_type selects which
 * manager supplies the battle and the rank numbers, so Init has to run before the coroutine reads
 * it.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Battle.Engine.InputData;

namespace CysaVel.UI
{
    public class UIArenaResultFail : MonoBehaviour
    {
        public delegate void BtnCallBack();

        public GameObject m_victoryAnchor;

        public UIGrid m_grid;

        public GameObject m_resultInfo;

        public UILabel m_pointWord;

        public UILabel m_rankWord;

        public UILabel m_pointNum;

        public UILabel m_rankNum;

        public UILabel m_rankAddNum;

        public BtnCallBack m_btnCallBack;

        private int victoryId;
        public UISprite m_sign;

        private UIResultPageType m_type;

        public void Init( UIResultPageType t = UIResultPageType.ARENA )
        {
            this.m_type = t;
            // The point caption is blank in ladder mode, and ShowResult writes no point number in
            // that mode.
            m_pointWord.text = m_type == UIResultPageType.ARENA ? LanguageManager.Instance.GetText( "arena" , "point" ) : string.Empty;
            m_rankWord.text = LanguageManager.Instance.GetText( "country" , "rank" );
            StartCoroutine( StartEffect() );
        }

        IEnumerator StartEffect()
        {
            yield return new WaitForSeconds( 0.3f );
            PlayFailedEffect();

            yield return new WaitForSeconds( 0.5f );
            ShowHero();
            ShowResult();

            // The callback runs only after the heroes and ranks are on screen, about 0.8 s after
            // Init.
            if ( m_btnCallBack != null )
            {
                m_btnCallBack();
            }
        }

        void MoveRank()
        {
            // Shifts the rank caption, both rank numbers and the sign 139 units to the left. Each
            // call moves them again, so two calls would give a total shift of 278. Only the
            // KuafuTianti branch of ShowResult calls it.
            float moveLen = -139;
            m_rankWord.transform.localPosition = new Vector3( m_rankWord.transform.localPosition.x + moveLen , m_rankWord.transform.localPosition.y , m_rankWord.transform.localPosition.z );
            m_rankNum.transform.localPosition = new Vector3( m_rankNum.transform.localPosition.x + moveLen , m_rankNum.transform.localPosition.y , m_rankNum.transform.localPosition.z );
            m_rankAddNum.transform.localPosition = new Vector3( m_rankAddNum.transform.localPosition.x + moveLen , m_rankAddNum.transform.localPosition.y , m_rankAddNum.transform.localPosition.z );
            m_sign.transform.localPosition = new Vector3( m_sign.transform.localPosition.x + moveLen , m_sign.transform.localPosition.y , m_sign.transform.localPosition.z );
        }

        private void PlayFailedEffect()
        {
            GameObject victoryGo = UITools.CreatObj( "Effect/UI/jiesuanjiemianshibaitexiao_fy" );
            UITools.AddChildSafe( victoryGo , m_victoryAnchor );
        }

        private void ShowHero()
        {

            ArenaBattleInfo battle = null;
            switch ( m_type )
            {
                case UIResultPageType.ARENA:
                    battle = ArenaManager.Instance.CurArenaInfo.BattleInfo;
                    break;
                case UIResultPageType.KuafuTianti:
                    battle = KuaFuManager.Instance.TiantiManager.BattleInfo;
                    break;
            }
            // Only the attacking side's heroes are listed here.
            CreatHeroCell( m_grid , battle.AttactPlayer );

        }

        private void ShowResult()
        {
            m_resultInfo.gameObject.SetActive( true );
            int oldRank = 0;
            int CurRankNum = 0;
            switch ( m_type )
            {
                case UIResultPageType.ARENA:
                    oldRank = ArenaManager.Instance.OldRankNum;
                    CurRankNum = ArenaManager.Instance.CurRankNum;
                    var addPoint = ArenaManager.Instance.CurPoint;
                    // The arena gain is shown with a plus sign, so a CurPoint of 15 reads "+15".
                    m_pointNum.text = "+" + addPoint.ToString();
                    break;
                case UIResultPageType.KuafuTianti:
                    oldRank = KuaFuManager.Instance.TiantiManager.OldRankNum;
                    CurRankNum = KuaFuManager.Instance.TiantiManager.CurRankNum;
                    MoveRank();
                    break;
            }
            m_rankNum.text = oldRank.ToString();
            // m_rankAddNum receives the current rank, not a difference. For example, old rank 120
            // and current rank 118 show as "120" and "118".
            m_rankAddNum.text = CurRankNum.ToString();
        }

        /// <summary>
        /// Merges the heroes of every player in the list into one sequence, clears the grid, and
        /// adds one icon per hero built from HeroManager's copy of that hero. Each icon is scaled
        /// to 0.9, its level is hidden and its inner stars are shown.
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
                Hero heroModel = HeroManager.Instance.GetHero( data.heroId );
                HeroIcon icon = IconFact.CreateHeroIcon( heroModel , null );

                UITools.AddChild( icon.gameObject , g.gameObject );
                icon.gameObject.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);;
                icon.ShowLevel = false;
                icon.ShowInnerStar = true;
            }

            // The grid is enabled and repositioned after all children are added, so it lays out
            // the new icons.
            g.enabled = true;
            g.Reposition();
        }
    }
}
