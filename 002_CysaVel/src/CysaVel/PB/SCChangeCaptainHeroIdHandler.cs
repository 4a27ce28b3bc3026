/*
 * Stores the new MMO captain hero id on the current player and sends the change event with the new
 * hero info and haveKey. It then closes all pages except the bottom ones. In the team-reborn
 * state, it either triggers the reborn hero change or consumes the IsFubenChangeHero flag. The
 * result is 1.
 */
namespace CysaVel.PB
{
    using CysaVel.UI;
    using System.Net.Sockets;

    public class SCChangeCaptainHeroIdHandler : Ipacket
    {
        // Methods
        public SCChangeCaptainHeroIdHandler()
        {
        }

        public override uint Execute(object ipacket)
        {
            // This is a direct cast, so a packet of another type throws InvalidCastException
            // instead of becoming null.
            SCChangeCaptainHeroId id = (SCChangeCaptainHeroId) ipacket;
            int heroId = id.heroId;
            UserManager.Instance.CurPlayer.UpdateMMOCaptainHeroId(heroId);
            UserManager.Instance.SendChangeCaptainEvt(heroId, id.newHeroInfo, id.haveKey);
            UIPageManager.Instance.ClosePagesRetainBottom();
            if (MMOTeamDieManager.Instance.IsCanMMOTeamReborn)
            {
                // IsFubenChangeHero acts once: while it is set, this reply skips
                // SetRebornChangeHero and clears the flag, so the next reply performs the reborn
                // change.
                if (!MMOTeamDieManager.Instance.IsFubenChangeHero)
                {
                    SceneManager.Instance.m_battleView.SetRebornChangeHero();
                }
                else
                {
                    MMOTeamDieManager.Instance.IsFubenChangeHero = false;
                }
            }
            return base.Execute(ipacket);
        }
    }
}
